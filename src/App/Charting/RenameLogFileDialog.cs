/*
 * A dialog that asks for a new log file name, binds to itself and validates the entered name
 * through IDataErrorInfo. OK and Cancel set DialogResult and close, leaving the caller to read
 * NewLogFileName.
 */
using System.ComponentModel;
using System.Windows;

namespace App.Charting;

public sealed partial class RenameLogFileDialog : Window, INotifyPropertyChanged, IDataErrorInfo
{
	private DataLogFile selectedLogFile;

	private string newLogFileName;

	public event PropertyChangedEventHandler PropertyChanged;

	public string NewLogFileName
	{
		get
		{
			return this.newLogFileName;
		}
		set
		{
			this.newLogFileName = value;
			this.OnPropertyChanged(Localizer.vqk(2071450818u));
		}
	}

	public DataLogFile SelectedLogFile
	{
		get
		{
			return this.selectedLogFile;
		}
		set
		{
			this.selectedLogFile = value;
			this.OnPropertyChanged(Localizer.vqk(2071450871u));
		}
	}

	public string Error => string.Empty;

	public string this[string columnName]
	{
		get
		{
			// The checks run in order and the first failure wins: blank or whitespace, then more
			// than 38 characters, then the same name as the current file. A 39-character name gets
			// the second message.
			if (columnName == Localizer.vqk(2071450818u))
			{
				if (string.IsNullOrWhiteSpace(NewLogFileName))
				{
					return Localizer.vqk(2071450777u);
				}
				if (NewLogFileName.Length > 38)
				{
					return Localizer.vqk(2071450759u);
				}
				if (NewLogFileName == SelectedLogFile.FileName)
				{
					return Localizer.vqk(2071450705u);
				}
			}
			return string.Empty;
		}
	}

	public RenameLogFileDialog(DataLogFile logFile)
	{
		// The DataContext is set before the XAML loads so its bindings resolve against this
		// instance. The file is assigned afterwards, raising PropertyChanged so bound controls
		// pick it up.
		base.DataContext = this;
		InitializeComponent();
		SelectedLogFile = logFile;
	}

	protected void OnPropertyChanged(string propertyName)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	private void OkButton_Click(object sender, RoutedEventArgs e)
	{
		base.DialogResult = true;
		Close();
	}

	private void CancelButton_Click(object sender, RoutedEventArgs e)
	{
		base.DialogResult = false;
		Close();
	}
}
