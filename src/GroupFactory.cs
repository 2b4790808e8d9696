using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media;
using App.Charting;
using Microsoft.Extensions.Logging;

public static class GroupFactory
{
	/// <summary>
	/// Shared process-wide with no locking. It is null until assigned.
	/// </summary>
	private static List<WizardGroup> wizardGroups;

	public static List<WizardGroup> WizardGroups
	{
		get
		{
			return wizardGroups;
		}
		set
		{
			wizardGroups = value;
		}
	}

	/// <summary>
	/// Sets up the group list at start; the groups themselves come with no table in the code, so
	/// the list starts empty.
	/// </summary>
	public static void Initialize()
	{
		wizardGroups ??= new List<WizardGroup>();
	}

	/// <summary>
	/// A collection of the known groups for one wizard window.
	/// </summary>
	public static ObservableCollection<WizardGroup> GetWizardGroups()
	{
		return new ObservableCollection<WizardGroup>(wizardGroups ?? new List<WizardGroup>());
	}

	/// <summary>
	/// Sends the given characteristics of the tune to the ECU, so a wizard choice made in a
	/// panel takes effect at once.
	/// </summary>
	public static void WriteCharacteristics(Tune tune, List<Characteristic2> characteristics)
	{
		if (tune == null)
		{
			return;
		}
		foreach (Characteristic2 characteristic in characteristics)
		{
			tune.SendRequest(new CharacteristicWriteRequest(characteristic, null));
		}
	}
}
