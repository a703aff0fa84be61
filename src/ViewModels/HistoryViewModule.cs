using System;
using System.Collections.Generic;
using System.Linq;
using MasturbationCalculator.Models;
using Xamarin.Essentials;

namespace MasturbationCalculator.ViewModels
{
    public class HistoryViewModule
    {
        // MainViewModule stores the history as each session's moment in binary form, each followed by ';'.
        public List<HistoryItem> History { get; } = Preferences.Get("History", string.Empty)
            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(moment => new HistoryItem { Date = DateTime.FromBinary(long.Parse(moment)) })
            .ToList();
    }
}
