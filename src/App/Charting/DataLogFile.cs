using System;
using System.ComponentModel;

namespace App.Charting
{
    /// <summary>
    /// A log file of the ECU's stand-alone logger, as listed on the ECU, on the PC or both. Files
    /// only on the PC have no file number.
    /// </summary>
    public sealed class DataLogFile : INotifyPropertyChanged
    {
        private string fileName;
        private LogFileStatus status;
        private string description;

        public DataLogFile(int? fileNumber, string fileName, DateTime date, int size, LogFileStatus status, string description)
        {
            FileNumber = fileNumber;
            this.fileName = fileName;
            Date = date;
            Size = size;
            this.status = status;
            this.description = description;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int? FileNumber { get; }

        public DateTime Date { get; }

        public int Size { get; }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; OnPropertyChanged(nameof(FileName)); }
        }

        public LogFileStatus Status
        {
            get { return status; }
            set { status = value; OnPropertyChanged(nameof(Status)); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; OnPropertyChanged(nameof(Description)); }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
