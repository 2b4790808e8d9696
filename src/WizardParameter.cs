/*
 * A named parameter with a list of algorithm descriptors that notifies listeners when its name
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

public sealed partial class WizardParameter
	: INotifyPropertyChanged
{
	private String name;
	private List<AlgorithmDescriptor> wizardCharacteristics;

	public event PropertyChangedEventHandler PropertyChanged;

    public WizardParameter(string name)
	{
		// Both values are set through their properties, so the Name assignment already raises
		// PropertyChanged. No handler can be attached yet at that point.
		Name = name;
		WizardCharacteristics = new List<AlgorithmDescriptor>();
	}

    public string Name
	{
		get
		{
			WizardParameter self = this;

			return self.name;
		}

		set
		{
			name = value;
			OnPropertyChanged(nameof(Name));
		}
	}

	public List<AlgorithmDescriptor> WizardCharacteristics
	{
		get
		{
			WizardParameter self = this;

			return self.wizardCharacteristics;
		}

		// Replacing the list raises no PropertyChanged event, so bound views are not told about
		// it.
		set
		{
			wizardCharacteristics = value;
		}
	}

	private void OnPropertyChanged(string propertyName)
	{
		// With no subscribers the event is null, and ?.Invoke then does nothing.
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
