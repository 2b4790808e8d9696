using System;

namespace App.Charting
{
    /// <summary>Undoes a change of an editor's text, such as its number format.</summary>
    public sealed class TextUndoAction : ICommand
    {
        private readonly string previousText;
        private readonly Action<string> restore;

        public TextUndoAction(string previousText, Action<string> restore)
        {
            this.previousText = previousText;
            this.restore = restore;
        }

        public void Undo() => restore(previousText);
    }
}
