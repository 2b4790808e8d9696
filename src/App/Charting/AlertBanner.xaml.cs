/*
 * Shows a banner listing the names of alerts and loops a sound while any alert reports a bell. The
 * alert list, the sound player and the playing flag are static, so all AlertBanner instances share
 * them. SetAlerts, AddAlert and RemoveAlert each change that shared list and then call
 * UpdateBanner, which rebuilds the text, sets the visibility and starts or stops the sound.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting;

public sealed partial class AlertBanner : UserControl
{
    public AlertBanner()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Static and shared, so a change made through one banner shows in the next UpdateBanner of any
    /// banner.
    /// </summary>
    static List<Alert> alerts = new List<Alert>();
    static System.Media.SoundPlayer alertSound;
    static bool isPlaying = false;

    string BuildAlertNames()
    {
        var ret = new System.Text.StringBuilder();
        // Joins the alertName of each alert whose aiwk() is true, each followed by the same
        // Localizer suffix; an empty result collapses the banner.
        foreach (var l in alerts)
        {
            if (l.aiwk())
            {
                ret.Append(l.alertName + Localizer.vqk(2071432720));
            }
        }

        return ret.ToString();
    }

    bool HasBellAlert()
    {
        foreach (var l in alerts)
        {
            if (l.aiwl())
            {
                return true;
            }
        }

        return false;
    }

    void UpdateBanner()
    {
        string names = BuildAlertNames();
        if (string.IsNullOrEmpty(names))
        {
            Visibility = Visibility.Collapsed;

            if (isPlaying && alertSound != null) alertSound.Stop();
            // isPlaying mirrors the player's state so that PlayLooping and Stop are called only
            // when the bell state changes.
            isPlaying = false;
        }
        else
        {
            this.AlertText.Text = names;
            Visibility = Visibility.Visible;

            // Music logic
            if (alertSound == null)
                alertSound = new System.Media.SoundPlayer(Application.GetResourceStream(new System.Uri(Localizer.vqk(2071432712), System.UriKind.Relative)).Stream);

            bool bellOn = HasBellAlert();

            if (bellOn && !isPlaying) alertSound.PlayLooping();
            if (!bellOn && isPlaying) alertSound.Stop();

            isPlaying = bellOn;
        }
    }

    public void SetAlerts(List<Alert> newAlerts)
    {
        alerts.Clear();
        if (newAlerts != null) alerts.AddRange(newAlerts);
        UpdateBanner();
    }

    public void AddAlert(Alert alert)
    {
        // Contains guards keep each alert at most once in the list and skip a redundant
        // UpdateBanner.
        if (alerts.Contains(alert)) { return; }
        alerts.Add(alert);
        UpdateBanner();
    }

    public void RemoveAlert(Alert alert)
    {
        if (!alerts.Contains(alert)) { return; }
        alerts.Remove(alert);
        UpdateBanner();
    }
}
