using System.Collections.ObjectModel;

namespace App.Charting
{
    /// <summary>
    /// The choices the stand-alone logging window offers: logging rates in Hz and the conditions
    /// that switch logging on.
    /// </summary>
    public static class LoggingDefaults
    {
        public static ObservableCollection<int> GetDefaultFrequencies()
        {
            return new ObservableCollection<int> { 1, 2, 5, 10, 20, 50, 100 };
        }

        public static ObservableCollection<string> GetIoConditions()
        {
            return new ObservableCollection<string> { "Always", "Engine running", "Digital input" };
        }
    }
}
