using System;

namespace MasturbationCalculator.Models
{
    public class Achievement
    {
        public string ImageUrl { get; set; }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        // The marks a recorded session must bring the total and the longest time withheld to.
        public int Sessions { get; set; }

        public TimeSpan Withheld { get; set; }

        public string Key => "Achievement " + Title;

        public DateTime CompletedDate { get; set; }

        public bool Completed => CompletedDate != DateTime.MinValue;
    }
}
