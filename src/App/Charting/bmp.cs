using System.ComponentModel;

namespace App.Charting
{
    /// <summary>
    /// One line of a widget frame's header list: a characteristic of a characteristic editor, its
    /// text and description, its place in the editor (Tag) and whether it is the one shown.
    /// </summary>
    public sealed class bmp : INotifyPropertyChanged
    {
        private bool selected;

        public bmp(string text, string alias, int tag, string description, bool selected, bool missing)
        {
            Text = text;
            Alias = alias;
            Tag = tag;
            Description = description;
            this.selected = selected;
            IsMissing = missing;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text { get; }

        public string Alias { get; }

        public int Tag { get; }

        public string Description { get; }

        /// <summary>True when the characteristic is not in the tune.</summary>
        public bool IsMissing { get; }

        /// <summary>The height of the line in the header list.</summary>
        public double Height { get; set; } = 16;

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
            }
        }
    }
}
