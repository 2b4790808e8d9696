namespace App.Charting
{
    /// <summary>
    /// The setup wizard whose chosen characteristics OnWriteClick writes.
    /// </summary>
    internal sealed class ItemContext
    {
        public ParameterWizardWindow Wizard;

        /// <summary>
        /// Sends each chosen characteristic to the ECU through the open tune's request queue.
        /// </summary>
        public void WriteCharacteristics()
        {
            Tune tune = MainWindow2.GetTune();
            foreach (var characteristic in Wizard.CharacteristicsToWrite)
            {
                tune.SendRequest(new CharacteristicWriteRequest(characteristic, null));
            }
        }
    }
}
