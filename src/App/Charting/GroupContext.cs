using System.Collections.Generic;

namespace App.Charting
{
    /// <summary>
    /// The user's tabs whose widgets take the new default unit type (ApplyDefaultUnitType).
    /// </summary>
    internal sealed class GroupContext
    {
        public List<TabItem2> Items;

        /// <summary>
        /// Rebuilds every widget of the tabs, so each reads its unit again.
        /// </summary>
        public void beqt()
        {
            foreach (TabItem2 tab in Items)
            {
                foreach (ChildControlHost host in tab.Hosts)
                {
                    host.Reload();
                }
            }
        }
    }
}
