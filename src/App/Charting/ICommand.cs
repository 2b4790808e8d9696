namespace App.Charting
{
    /// <summary>One step on an editor's undo stack.</summary>
    public interface ICommand
    {
        void Undo();
    }
}
