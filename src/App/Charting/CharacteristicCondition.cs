using System;

namespace App.Charting
{
    /// <summary>
    /// A condition under which a characteristic may be edited; Description says why it can't.
    /// </summary>
    public sealed class CharacteristicCondition
    {
        public string Description { get; set; }

        public Func<bool> Check { get; set; }

        public bool IsSatisfied() => Check == null || Check();
    }
}
