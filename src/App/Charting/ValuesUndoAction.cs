using System;

namespace App.Charting
{
    /// <summary>Undoes a change of an editor's values by handing the earlier values back.</summary>
    public sealed class ValuesUndoAction : ICommand
    {
        private readonly double[] previousValues;
        private readonly Action<double[]> restore;

        public ValuesUndoAction(double[] previousValues, Action<double[]> restore)
        {
            this.previousValues = previousValues;
            this.restore = restore;
        }

        public void Undo() => restore(previousValues);
    }
}
