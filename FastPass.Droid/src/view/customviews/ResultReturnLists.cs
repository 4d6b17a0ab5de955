using System.Collections.Generic;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// The choices read back from a settings or quote screen's buttons. Every list starts empty,
    /// so callers can add to it at once.
    /// </summary>
    public class ResultReturnLists
    {
        public List<string> LeaseTypes { get; set; } = new List<string>();

        public List<string> LeaseTerms { get; set; } = new List<string>();

        public List<string> Frequencies { get; set; } = new List<string>();

        public List<string> FQPrograms { get; set; } = new List<string>();
    }
}
