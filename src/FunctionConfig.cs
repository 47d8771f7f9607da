/*
 * Creates the default settings object for a data item and updates its quality and resolution
 * thresholds. Initialize assigns a default to each threshold, annotation, colour and recording
 * setting and turns on the matching ...Specified flags. SetThresholdQuality can later store a
 * chosen quality index and rewrite the resolution threshold from one of two fixed tables, picked
 * by item type.
 */
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    public class FunctionConfig
    {
        /// <summary>
        /// Returns a new object on every call. Fields it does not assign, such as the four focus
        /// values, keep whatever the object's constructor gave them.
        /// </summary>
        public RaldeDexWS_IIS.ObjectDataItemConfig Initialize ()
        {
            RaldeDexWS_IIS.ObjectDataItemConfig config = new RaldeDexWS_IIS.ObjectDataItemConfig();

            // Nothing in this class sets IsDefined to true.
            config.IsDefined = false;
            config.InputResolution = 0;

            // The training and recognition thresholds are fractions (0.98); the other thresholds
            // are whole numbers.
            config.ThresholdUseTraining = true;
            config.ThresholdTraining = 0.98f;
            config.ThresholdRetention = 5;
            config.ThresholdDetection = 8;
            config.ThresholdConfirmation = 1;
            config.ThresholdConfirmationMatches = 1;
            config.ThresholdRecognition = 0.98f;
            config.ThresholdQuality = 2;
            // 384 is not among the resolutions SetThresholdQuality assigns (100 to 500). It stays
            // in place until that method runs for this object.
            config.ThresholdResolution = 384;
            config.ThresholdFrequency = 3;
            config.ThresholdSampling = 100;
            config.ThresholdFaceRotation = true;

            config.AnnotationBorderThickness = 2;
            config.AnnotationFontSize = 12;
            config.FlipHorizontal = false;

            config.RecognizedList = true;
            config.RecognizedLog = false;
            config.RecognizedAnnotationArea = true;
            config.RecognizedAnnotationName = true;
            config.RecognizedAnnotationReliability = true;
            config.RecognizedAnnotationAge = false;
            config.RecognizedAnnotationGender = false;
            config.RecognizedBlur = false;
            // Colours are hex strings, and "#FFF" is the three-digit short form of white.
            // Recognised items get a green border and unknown ones a red border.
            config.RecognizedAnnotationFontColor = "#FFF";
            config.RecognizedAnnotationBorderColor = "#5CE500";

            config.UnknownList = true;
            config.UnknownLog = false;
            config.UnknownAnnotationArea = true;
            config.UnknownAnnotationName = false;
            config.UnknownAnnotationAge = false;
            config.UnknownAnnotationGender = false;
            config.UnknownBlur = false;
            config.UnknownAnnotationFontColor = "#FFF";
            config.UnknownAnnotationBorderColor = "#F1474A";

            // Recording strings start as empty text rather than null.
            config.RecordFilename = "";
            config.RecordFilenamePrefix = "";
            config.RecordFilenameSufix = "";
            config.RecordAppend = 1;
            config.RecordResolution = 0;
            config.RecordShowTime = true;
            config.RecordShowTimePosition = 1;
            config.RecordStorageType = 0;
            config.RecordStoragePath = "";
            config.RecordSplitType = 0;
            config.RecordMaxFileSize = 300;
            config.RecordMaxDuration = 60;
            config.RecordThreshold = 90;
            config.RecordMaxActionType = 0;
            config.RecordSplitValue = 0;

            // Each ...Specified flag follows the XmlSerializer pattern for value-type members:
            // while it is false the member is left out of the serialized object. Without this
            // block the defaults above would not be sent. String members need no flag.
            config.IsDefinedSpecified = true;
            config.InputResolutionSpecified = true;
            config.ThresholdUseTrainingSpecified = true;
            config.ThresholdTrainingSpecified = true;
            config.ThresholdRetentionSpecified = true;
            config.ThresholdDetectionSpecified = true;
            config.ThresholdConfirmationSpecified = true;
            config.ThresholdConfirmationMatchesSpecified = true;
            config.ThresholdRecognitionSpecified = true;
            config.ThresholdQualitySpecified = true;
            config.ThresholdResolutionSpecified = true;
            config.ThresholdFrequencySpecified = true;
            config.ThresholdSamplingSpecified = true;
            config.ThresholdFaceRotationSpecified = true;
            config.AnnotationBorderThicknessSpecified = true;
            config.AnnotationFontSizeSpecified = true;
            config.FlipHorizontalSpecified = true;
            config.RecognizedListSpecified = true;
            config.RecognizedLogSpecified = true;
            config.RecognizedAnnotationAreaSpecified = true;
            config.RecognizedAnnotationNameSpecified = true;
            config.RecognizedAnnotationReliabilitySpecified = true;
            config.RecognizedAnnotationAgeSpecified = true;
            config.RecognizedAnnotationGenderSpecified = true;
            config.RecognizedBlurSpecified = true;
            config.UnknownListSpecified = true;
            config.UnknownLogSpecified = true;
            config.UnknownAnnotationAreaSpecified = true;
            config.UnknownAnnotationNameSpecified = true;
            config.UnknownAnnotationAgeSpecified = true;
            config.UnknownAnnotationGenderSpecified = true;
            config.UnknownBlurSpecified = true;
            config.RecordAppendSpecified = true;
            config.RecordResolutionSpecified = true;
            config.RecordShowTimeSpecified = true;
            config.RecordShowTimePositionSpecified = true;
            config.RecordStorageTypeSpecified = true;
            config.RecordSplitTypeSpecified = true;
            config.RecordMaxFileSizeSpecified = true;
            config.RecordMaxDurationSpecified = true;
            config.RecordThresholdSpecified = true;
            config.RecordMaxActionTypeSpecified = true;
            config.RecordSplitValueSpecified = true;
            // The focus flags are set although this method assigns no focus values, so those
            // members are serialized with the values they already hold.
            config.FocusUpSpecified = true;
            config.FocusDownSpecified = true;
            config.FocusLeftSpecified = true;
            config.FocusRightSpecified = true;

            return config;
        }

        /// <summary>
        /// Stores the index and, from it, the resolution threshold; the steps differ by item type.
        /// For example, index 3 gives 300 for "Stream" and 400 for "Image". Any other item type, or
        /// an index outside 0 to 4, changes only ThresholdQuality. The object passed in is modified
        /// and also returned.
        /// </summary>
        public RaldeDexWS_IIS.ObjectDataItemConfig SetThresholdQuality(RaldeDexWS_IIS.ObjectDataItemConfig _config, int _selectedIndex, string _itemType)
        {
            _config.ThresholdQuality = _selectedIndex;

            // Stream table for indexes 0 to 4: 100, 150, 200, 300, 400.
            if (_itemType == "Stream")
            {
                if (_selectedIndex == 0)
                {
                    _config.ThresholdResolution = 100;
                }
                else if (_selectedIndex == 1)
                {
                    _config.ThresholdResolution = 150;
                }
                else if (_selectedIndex == 2)
                {
                    _config.ThresholdResolution = 200;
                }
                else if (_selectedIndex == 3)
                {
                    _config.ThresholdResolution = 300;
                }
                else if (_selectedIndex == 4)
                {
                    _config.ThresholdResolution = 400;
                }
            }
            else if (_itemType == "Image")
            {
                // Image table for indexes 0 to 4: 100, 200, 300, 400, 500, so from index 1 upward
                // images get a higher value than streams.
                if (_selectedIndex == 0)
                {
                    _config.ThresholdResolution = 100;
                }
                else if (_selectedIndex == 1)
                {
                    _config.ThresholdResolution = 200;
                }
                else if (_selectedIndex == 2)
                {
                    _config.ThresholdResolution = 300;
                }
                else if (_selectedIndex == 3)
                {
                    _config.ThresholdResolution = 400;
                }
                else if (_selectedIndex == 4)
                {
                    _config.ThresholdResolution = 500;
                }
            }
            

            return _config;
        }
    }
}
