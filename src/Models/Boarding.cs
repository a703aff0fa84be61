/*
 * Holds one help slide, the view a carousel shows for it.
 */
using Xamarin.Forms;

namespace MasturbationCalculator.Models
{
    public class Boarding
    {
        public View CarouselItem { get; set; }
    }
}
