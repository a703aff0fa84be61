using System;

namespace MasturbationCalculator.Models
{
    public class HistoryItem
    {
        public DateTime Date { get; set; }

        // HistoryPage binds the item itself to a label's text.
        public static implicit operator string(HistoryItem item) => item.Date.ToString();
    }
}
