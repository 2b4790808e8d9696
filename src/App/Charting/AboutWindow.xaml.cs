/*
 * Fills the version text with the running assembly's major, minor and build numbers, each preceded
 * by a string from Localizer.vqk.
 */
using System;
using System.Windows;

namespace App.Charting;

public sealed partial class AboutWindow : Window
{
	public AboutWindow()
	{
		InitializeComponent();
		Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
		VersionText.Text = Localizer.vqk(2071441315) + version.Major.ToString() + Localizer.vqk(2071175793) + version.Minor.ToString() + Localizer.vqk(2071175793) + version.Build.ToString();
	}
}
