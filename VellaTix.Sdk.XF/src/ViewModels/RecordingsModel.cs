/*
 * Holds the bindable state of a recordings screen: the empty-state texts and their visibility
 * flag, two filter toggles, a quota tile and the tile list. Each setter ignores an unchanged value
 * and otherwise raises a change notification. Strings are compared ordinally and objects by
 * Equals. The two button-enabled properties are computed from the filter flags, so the filter
 * setters also notify for them.
 */
namespace VellaTix.Sdk.XF.ViewModels;

using System;
using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Tiles.Models;

public class RecordingsModel : BaseModel
{
    private bool _showNoRecordedInfo;
    private bool _isFilterRecordedActive;
    private bool _isFilterScheduledActive;
    private string _noRecordingsHeaderText;
    private string _noRecordingsSubheaderText;
    private RecordingQuotaTileModel _recordingQuotaTileModel;
    private ObservableCollection<IBaseTileLiveData> _itemsSource;

    public bool ShowNoRecordedInfo
    {
        get => _showNoRecordedInfo;
        set
        {
            if (_showNoRecordedInfo == value)
            {
                return;
            }

            _showNoRecordedInfo = value;
            OnPropertyChanged();
        }
    }

    public bool IsFilterRecordedActive
    {
        get => _isFilterRecordedActive;
        set
        {
            if (_isFilterRecordedActive == value)
            {
                return;
            }

            _isFilterRecordedActive = value;
            // The computed IsFilterRecordedButtonEnabled has no setter, so it is notified here.
            // Without this, a bound button would not update when the filter toggles.
            OnPropertyChanged(nameof(IsFilterRecordedButtonEnabled));
            OnPropertyChanged(nameof(IsFilterRecordedActive));
        }
    }

    public bool IsFilterScheduledActive
    {
        get => _isFilterScheduledActive;
        set
        {
            if (_isFilterScheduledActive == value)
            {
                return;
            }

            _isFilterScheduledActive = value;
            // The scheduled filter pairs with its computed enabled property in the same way.
            OnPropertyChanged(nameof(IsFilterScheduledButtonEnabled));
            OnPropertyChanged(nameof(IsFilterScheduledActive));
        }
    }

    public string NoRecordingsHeaderText
    {
        get => _noRecordingsHeaderText;
        set
        {
            if (string.Equals(_noRecordingsHeaderText, value, StringComparison.Ordinal))
            {
                return;
            }

            _noRecordingsHeaderText = value;
            OnPropertyChanged();
        }
    }

    public string NoRecordingsSubheaderText
    {
        get => _noRecordingsSubheaderText;
        set
        {
            if (string.Equals(_noRecordingsSubheaderText, value, StringComparison.Ordinal))
            {
                return;
            }

            _noRecordingsSubheaderText = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A filter button is enabled only while its filter is inactive; for example,
    /// IsFilterRecordedActive true gives false.
    /// </summary>
    public bool IsFilterRecordedButtonEnabled => !IsFilterRecordedActive;

    public bool IsFilterScheduledButtonEnabled => !IsFilterScheduledActive;

    public RecordingQuotaTileModel RecordingQuotaTileModel
    {
        get => _recordingQuotaTileModel;
        set
        {
            if (Equals(_recordingQuotaTileModel, value))
            {
                return;
            }

            _recordingQuotaTileModel = value;
            OnPropertyChanged();
        }
    }

    public ObservableCollection<IBaseTileLiveData> ItemsSource
    {
        get => _itemsSource;
        set
        {
            // ObservableCollection does not override Equals, so this is a reference check: a new
            // collection holding the same items still notifies. Adding or removing items in the
            // current collection is reported by the collection itself.
            if (Equals(_itemsSource, value))
            {
                return;
            }

            _itemsSource = value;
            OnPropertyChanged();
        }
    }

    public RecordingsModel()
    {
        // Assigned through the property so the quota tile is not null from construction on.
        RecordingQuotaTileModel = new RecordingQuotaTileModel();
    }
}
