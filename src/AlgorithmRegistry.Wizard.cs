using App.Charting;
using System.Collections.Generic;

public static partial class AlgorithmRegistry
{
    /// <summary>
    /// The characteristics of the open tune that a wizard parameter sets: those its descriptors
    /// name, for every parameter of that name in the wizard groups, each once.
    /// </summary>
    public static List<Characteristic2> GetPidsForParameter(string parameterName)
    {
        List<Characteristic2> characteristics = new List<Characteristic2>();
        Tune tune = MainWindow2.GetTune();
        if (tune == null || GroupFactory.WizardGroups == null)
        {
            return characteristics;
        }
        foreach (WizardGroup group in GroupFactory.WizardGroups)
        {
            foreach (WizardParameter parameter in group.WizardParameters)
            {
                if (parameter.Name != parameterName)
                {
                    continue;
                }
                foreach (AlgorithmDescriptor descriptor in parameter.WizardCharacteristics)
                {
                    Characteristic2 characteristic = tune.FindCharacteristic(descriptor.ItemName);
                    if (characteristic != null && !characteristics.Contains(characteristic))
                    {
                        characteristics.Add(characteristic);
                    }
                }
            }
        }
        return characteristics;
    }
}
