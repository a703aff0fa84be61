// Stand-in for the Xamarin.Forms.PancakeView package (not served here): the view with the members HelpPage sets, drawing no gradient.
using System.Collections.Generic;

namespace Xamarin.Forms.PancakeView
{
    public class PancakeView : ContentView
    {
        public Point BackgroundGradientEndPoint { get; set; }

        public GradientStopCollection BackgroundGradientStops { get; set; }
    }

    public class GradientStopCollection : List<GradientStop>
    {
    }

    public class GradientStop
    {
        public Color Color { get; set; }

        public float Offset { get; set; }
    }
}
