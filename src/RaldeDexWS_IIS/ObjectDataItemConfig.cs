namespace RaldeDex.RaldeDexWS_IIS {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RaldeDexWS")]
    public class ObjectDataItemConfig {
        
        private int annotationBorderThicknessField;
        
        private bool annotationBorderThicknessFieldSpecified;
        
        private int annotationFontSizeField;
        
        private bool annotationFontSizeFieldSpecified;
        
        private string bufferField;
        
        private string encoderField;
        
        private bool flipHorizontalField;
        
        private bool flipHorizontalFieldSpecified;
        
        private int focusDownField;
        
        private bool focusDownFieldSpecified;
        
        private int focusLeftField;
        
        private bool focusLeftFieldSpecified;
        
        private int focusRightField;
        
        private bool focusRightFieldSpecified;
        
        private int focusUpField;
        
        private bool focusUpFieldSpecified;
        
        private string fpsField;
        
        private string grabMethodField;
        
        private string guidDataItemField;
        
        private string guidDataSetField;
        
        private int inputResolutionField;
        
        private bool inputResolutionFieldSpecified;
        
        private bool isDefinedField;
        
        private bool isDefinedFieldSpecified;
        
        private bool recognizedAnnotationAgeField;
        
        private bool recognizedAnnotationAgeFieldSpecified;
        
        private bool recognizedAnnotationAreaField;
        
        private bool recognizedAnnotationAreaFieldSpecified;
        
        private string recognizedAnnotationBorderColorField;
        
        private string recognizedAnnotationFontColorField;
        
        private bool recognizedAnnotationGenderField;
        
        private bool recognizedAnnotationGenderFieldSpecified;
        
        private bool recognizedAnnotationNameField;
        
        private bool recognizedAnnotationNameFieldSpecified;
        
        private bool recognizedAnnotationReliabilityField;
        
        private bool recognizedAnnotationReliabilityFieldSpecified;
        
        private bool recognizedBlurField;
        
        private bool recognizedBlurFieldSpecified;
        
        private bool recognizedListField;
        
        private bool recognizedListFieldSpecified;
        
        private bool recognizedLogField;
        
        private bool recognizedLogFieldSpecified;
        
        private int recordAppendField;
        
        private bool recordAppendFieldSpecified;
        
        private string recordFilenameField;
        
        private string recordFilenamePrefixField;
        
        private string recordFilenameSufixField;
        
        private int recordMaxActionTypeField;
        
        private bool recordMaxActionTypeFieldSpecified;
        
        private int recordMaxDurationField;
        
        private bool recordMaxDurationFieldSpecified;
        
        private int recordMaxFileSizeField;
        
        private bool recordMaxFileSizeFieldSpecified;
        
        private int recordResolutionField;
        
        private bool recordResolutionFieldSpecified;
        
        private bool recordShowTimeField;
        
        private bool recordShowTimeFieldSpecified;
        
        private int recordShowTimePositionField;
        
        private bool recordShowTimePositionFieldSpecified;
        
        private int recordSplitTypeField;
        
        private bool recordSplitTypeFieldSpecified;
        
        private int recordSplitValueField;
        
        private bool recordSplitValueFieldSpecified;
        
        private string recordStoragePathField;
        
        private int recordStorageTypeField;
        
        private bool recordStorageTypeFieldSpecified;
        
        private int recordThresholdField;
        
        private bool recordThresholdFieldSpecified;
        
        private int thresholdConfirmationField;
        
        private bool thresholdConfirmationFieldSpecified;
        
        private int thresholdConfirmationMatchesField;
        
        private bool thresholdConfirmationMatchesFieldSpecified;
        
        private int thresholdDetectionField;
        
        private bool thresholdDetectionFieldSpecified;
        
        private bool thresholdFaceRotationField;
        
        private bool thresholdFaceRotationFieldSpecified;
        
        private int thresholdFrequencyField;
        
        private bool thresholdFrequencyFieldSpecified;
        
        private int thresholdQualityField;
        
        private bool thresholdQualityFieldSpecified;
        
        private float thresholdRecognitionField;
        
        private bool thresholdRecognitionFieldSpecified;
        
        private int thresholdResolutionField;
        
        private bool thresholdResolutionFieldSpecified;
        
        private int thresholdRetentionField;
        
        private bool thresholdRetentionFieldSpecified;
        
        private int thresholdSamplingField;
        
        private bool thresholdSamplingFieldSpecified;
        
        private float thresholdTrainingField;
        
        private bool thresholdTrainingFieldSpecified;
        
        private bool thresholdUseTrainingField;
        
        private bool thresholdUseTrainingFieldSpecified;
        
        private bool unknownAnnotationAgeField;
        
        private bool unknownAnnotationAgeFieldSpecified;
        
        private bool unknownAnnotationAreaField;
        
        private bool unknownAnnotationAreaFieldSpecified;
        
        private string unknownAnnotationBorderColorField;
        
        private string unknownAnnotationFontColorField;
        
        private bool unknownAnnotationGenderField;
        
        private bool unknownAnnotationGenderFieldSpecified;
        
        private bool unknownAnnotationNameField;
        
        private bool unknownAnnotationNameFieldSpecified;
        
        private bool unknownBlurField;
        
        private bool unknownBlurFieldSpecified;
        
        private bool unknownListField;
        
        private bool unknownListFieldSpecified;
        
        private bool unknownLogField;
        
        private bool unknownLogFieldSpecified;
        
        public int AnnotationBorderThickness {
            get {
                return this.annotationBorderThicknessField;
            }
            set {
                this.annotationBorderThicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnnotationBorderThicknessSpecified {
            get {
                return this.annotationBorderThicknessFieldSpecified;
            }
            set {
                this.annotationBorderThicknessFieldSpecified = value;
            }
        }
        
        public int AnnotationFontSize {
            get {
                return this.annotationFontSizeField;
            }
            set {
                this.annotationFontSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnnotationFontSizeSpecified {
            get {
                return this.annotationFontSizeFieldSpecified;
            }
            set {
                this.annotationFontSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Buffer {
            get {
                return this.bufferField;
            }
            set {
                this.bufferField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Encoder {
            get {
                return this.encoderField;
            }
            set {
                this.encoderField = value;
            }
        }
        
        public bool FlipHorizontal {
            get {
                return this.flipHorizontalField;
            }
            set {
                this.flipHorizontalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlipHorizontalSpecified {
            get {
                return this.flipHorizontalFieldSpecified;
            }
            set {
                this.flipHorizontalFieldSpecified = value;
            }
        }
        
        public int FocusDown {
            get {
                return this.focusDownField;
            }
            set {
                this.focusDownField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FocusDownSpecified {
            get {
                return this.focusDownFieldSpecified;
            }
            set {
                this.focusDownFieldSpecified = value;
            }
        }
        
        public int FocusLeft {
            get {
                return this.focusLeftField;
            }
            set {
                this.focusLeftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FocusLeftSpecified {
            get {
                return this.focusLeftFieldSpecified;
            }
            set {
                this.focusLeftFieldSpecified = value;
            }
        }
        
        public int FocusRight {
            get {
                return this.focusRightField;
            }
            set {
                this.focusRightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FocusRightSpecified {
            get {
                return this.focusRightFieldSpecified;
            }
            set {
                this.focusRightFieldSpecified = value;
            }
        }
        
        public int FocusUp {
            get {
                return this.focusUpField;
            }
            set {
                this.focusUpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FocusUpSpecified {
            get {
                return this.focusUpFieldSpecified;
            }
            set {
                this.focusUpFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fps {
            get {
                return this.fpsField;
            }
            set {
                this.fpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GrabMethod {
            get {
                return this.grabMethodField;
            }
            set {
                this.grabMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataItem {
            get {
                return this.guidDataItemField;
            }
            set {
                this.guidDataItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuidDataSet {
            get {
                return this.guidDataSetField;
            }
            set {
                this.guidDataSetField = value;
            }
        }
        
        public int InputResolution {
            get {
                return this.inputResolutionField;
            }
            set {
                this.inputResolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InputResolutionSpecified {
            get {
                return this.inputResolutionFieldSpecified;
            }
            set {
                this.inputResolutionFieldSpecified = value;
            }
        }
        
        public bool IsDefined {
            get {
                return this.isDefinedField;
            }
            set {
                this.isDefinedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDefinedSpecified {
            get {
                return this.isDefinedFieldSpecified;
            }
            set {
                this.isDefinedFieldSpecified = value;
            }
        }
        
        public bool RecognizedAnnotationAge {
            get {
                return this.recognizedAnnotationAgeField;
            }
            set {
                this.recognizedAnnotationAgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedAnnotationAgeSpecified {
            get {
                return this.recognizedAnnotationAgeFieldSpecified;
            }
            set {
                this.recognizedAnnotationAgeFieldSpecified = value;
            }
        }
        
        public bool RecognizedAnnotationArea {
            get {
                return this.recognizedAnnotationAreaField;
            }
            set {
                this.recognizedAnnotationAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedAnnotationAreaSpecified {
            get {
                return this.recognizedAnnotationAreaFieldSpecified;
            }
            set {
                this.recognizedAnnotationAreaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedAnnotationBorderColor {
            get {
                return this.recognizedAnnotationBorderColorField;
            }
            set {
                this.recognizedAnnotationBorderColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecognizedAnnotationFontColor {
            get {
                return this.recognizedAnnotationFontColorField;
            }
            set {
                this.recognizedAnnotationFontColorField = value;
            }
        }
        
        public bool RecognizedAnnotationGender {
            get {
                return this.recognizedAnnotationGenderField;
            }
            set {
                this.recognizedAnnotationGenderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedAnnotationGenderSpecified {
            get {
                return this.recognizedAnnotationGenderFieldSpecified;
            }
            set {
                this.recognizedAnnotationGenderFieldSpecified = value;
            }
        }
        
        public bool RecognizedAnnotationName {
            get {
                return this.recognizedAnnotationNameField;
            }
            set {
                this.recognizedAnnotationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedAnnotationNameSpecified {
            get {
                return this.recognizedAnnotationNameFieldSpecified;
            }
            set {
                this.recognizedAnnotationNameFieldSpecified = value;
            }
        }
        
        public bool RecognizedAnnotationReliability {
            get {
                return this.recognizedAnnotationReliabilityField;
            }
            set {
                this.recognizedAnnotationReliabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedAnnotationReliabilitySpecified {
            get {
                return this.recognizedAnnotationReliabilityFieldSpecified;
            }
            set {
                this.recognizedAnnotationReliabilityFieldSpecified = value;
            }
        }
        
        public bool RecognizedBlur {
            get {
                return this.recognizedBlurField;
            }
            set {
                this.recognizedBlurField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedBlurSpecified {
            get {
                return this.recognizedBlurFieldSpecified;
            }
            set {
                this.recognizedBlurFieldSpecified = value;
            }
        }
        
        public bool RecognizedList {
            get {
                return this.recognizedListField;
            }
            set {
                this.recognizedListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedListSpecified {
            get {
                return this.recognizedListFieldSpecified;
            }
            set {
                this.recognizedListFieldSpecified = value;
            }
        }
        
        public bool RecognizedLog {
            get {
                return this.recognizedLogField;
            }
            set {
                this.recognizedLogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecognizedLogSpecified {
            get {
                return this.recognizedLogFieldSpecified;
            }
            set {
                this.recognizedLogFieldSpecified = value;
            }
        }
        
        public int RecordAppend {
            get {
                return this.recordAppendField;
            }
            set {
                this.recordAppendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordAppendSpecified {
            get {
                return this.recordAppendFieldSpecified;
            }
            set {
                this.recordAppendFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecordFilename {
            get {
                return this.recordFilenameField;
            }
            set {
                this.recordFilenameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecordFilenamePrefix {
            get {
                return this.recordFilenamePrefixField;
            }
            set {
                this.recordFilenamePrefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecordFilenameSufix {
            get {
                return this.recordFilenameSufixField;
            }
            set {
                this.recordFilenameSufixField = value;
            }
        }
        
        public int RecordMaxActionType {
            get {
                return this.recordMaxActionTypeField;
            }
            set {
                this.recordMaxActionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordMaxActionTypeSpecified {
            get {
                return this.recordMaxActionTypeFieldSpecified;
            }
            set {
                this.recordMaxActionTypeFieldSpecified = value;
            }
        }
        
        public int RecordMaxDuration {
            get {
                return this.recordMaxDurationField;
            }
            set {
                this.recordMaxDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordMaxDurationSpecified {
            get {
                return this.recordMaxDurationFieldSpecified;
            }
            set {
                this.recordMaxDurationFieldSpecified = value;
            }
        }
        
        public int RecordMaxFileSize {
            get {
                return this.recordMaxFileSizeField;
            }
            set {
                this.recordMaxFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordMaxFileSizeSpecified {
            get {
                return this.recordMaxFileSizeFieldSpecified;
            }
            set {
                this.recordMaxFileSizeFieldSpecified = value;
            }
        }
        
        public int RecordResolution {
            get {
                return this.recordResolutionField;
            }
            set {
                this.recordResolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordResolutionSpecified {
            get {
                return this.recordResolutionFieldSpecified;
            }
            set {
                this.recordResolutionFieldSpecified = value;
            }
        }
        
        public bool RecordShowTime {
            get {
                return this.recordShowTimeField;
            }
            set {
                this.recordShowTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordShowTimeSpecified {
            get {
                return this.recordShowTimeFieldSpecified;
            }
            set {
                this.recordShowTimeFieldSpecified = value;
            }
        }
        
        public int RecordShowTimePosition {
            get {
                return this.recordShowTimePositionField;
            }
            set {
                this.recordShowTimePositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordShowTimePositionSpecified {
            get {
                return this.recordShowTimePositionFieldSpecified;
            }
            set {
                this.recordShowTimePositionFieldSpecified = value;
            }
        }
        
        public int RecordSplitType {
            get {
                return this.recordSplitTypeField;
            }
            set {
                this.recordSplitTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordSplitTypeSpecified {
            get {
                return this.recordSplitTypeFieldSpecified;
            }
            set {
                this.recordSplitTypeFieldSpecified = value;
            }
        }
        
        public int RecordSplitValue {
            get {
                return this.recordSplitValueField;
            }
            set {
                this.recordSplitValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordSplitValueSpecified {
            get {
                return this.recordSplitValueFieldSpecified;
            }
            set {
                this.recordSplitValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecordStoragePath {
            get {
                return this.recordStoragePathField;
            }
            set {
                this.recordStoragePathField = value;
            }
        }
        
        public int RecordStorageType {
            get {
                return this.recordStorageTypeField;
            }
            set {
                this.recordStorageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordStorageTypeSpecified {
            get {
                return this.recordStorageTypeFieldSpecified;
            }
            set {
                this.recordStorageTypeFieldSpecified = value;
            }
        }
        
        public int RecordThreshold {
            get {
                return this.recordThresholdField;
            }
            set {
                this.recordThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordThresholdSpecified {
            get {
                return this.recordThresholdFieldSpecified;
            }
            set {
                this.recordThresholdFieldSpecified = value;
            }
        }
        
        public int ThresholdConfirmation {
            get {
                return this.thresholdConfirmationField;
            }
            set {
                this.thresholdConfirmationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdConfirmationSpecified {
            get {
                return this.thresholdConfirmationFieldSpecified;
            }
            set {
                this.thresholdConfirmationFieldSpecified = value;
            }
        }
        
        public int ThresholdConfirmationMatches {
            get {
                return this.thresholdConfirmationMatchesField;
            }
            set {
                this.thresholdConfirmationMatchesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdConfirmationMatchesSpecified {
            get {
                return this.thresholdConfirmationMatchesFieldSpecified;
            }
            set {
                this.thresholdConfirmationMatchesFieldSpecified = value;
            }
        }
        
        public int ThresholdDetection {
            get {
                return this.thresholdDetectionField;
            }
            set {
                this.thresholdDetectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdDetectionSpecified {
            get {
                return this.thresholdDetectionFieldSpecified;
            }
            set {
                this.thresholdDetectionFieldSpecified = value;
            }
        }
        
        public bool ThresholdFaceRotation {
            get {
                return this.thresholdFaceRotationField;
            }
            set {
                this.thresholdFaceRotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdFaceRotationSpecified {
            get {
                return this.thresholdFaceRotationFieldSpecified;
            }
            set {
                this.thresholdFaceRotationFieldSpecified = value;
            }
        }
        
        public int ThresholdFrequency {
            get {
                return this.thresholdFrequencyField;
            }
            set {
                this.thresholdFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdFrequencySpecified {
            get {
                return this.thresholdFrequencyFieldSpecified;
            }
            set {
                this.thresholdFrequencyFieldSpecified = value;
            }
        }
        
        public int ThresholdQuality {
            get {
                return this.thresholdQualityField;
            }
            set {
                this.thresholdQualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdQualitySpecified {
            get {
                return this.thresholdQualityFieldSpecified;
            }
            set {
                this.thresholdQualityFieldSpecified = value;
            }
        }
        
        public float ThresholdRecognition {
            get {
                return this.thresholdRecognitionField;
            }
            set {
                this.thresholdRecognitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdRecognitionSpecified {
            get {
                return this.thresholdRecognitionFieldSpecified;
            }
            set {
                this.thresholdRecognitionFieldSpecified = value;
            }
        }
        
        public int ThresholdResolution {
            get {
                return this.thresholdResolutionField;
            }
            set {
                this.thresholdResolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdResolutionSpecified {
            get {
                return this.thresholdResolutionFieldSpecified;
            }
            set {
                this.thresholdResolutionFieldSpecified = value;
            }
        }
        
        public int ThresholdRetention {
            get {
                return this.thresholdRetentionField;
            }
            set {
                this.thresholdRetentionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdRetentionSpecified {
            get {
                return this.thresholdRetentionFieldSpecified;
            }
            set {
                this.thresholdRetentionFieldSpecified = value;
            }
        }
        
        public int ThresholdSampling {
            get {
                return this.thresholdSamplingField;
            }
            set {
                this.thresholdSamplingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdSamplingSpecified {
            get {
                return this.thresholdSamplingFieldSpecified;
            }
            set {
                this.thresholdSamplingFieldSpecified = value;
            }
        }
        
        public float ThresholdTraining {
            get {
                return this.thresholdTrainingField;
            }
            set {
                this.thresholdTrainingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdTrainingSpecified {
            get {
                return this.thresholdTrainingFieldSpecified;
            }
            set {
                this.thresholdTrainingFieldSpecified = value;
            }
        }
        
        public bool ThresholdUseTraining {
            get {
                return this.thresholdUseTrainingField;
            }
            set {
                this.thresholdUseTrainingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThresholdUseTrainingSpecified {
            get {
                return this.thresholdUseTrainingFieldSpecified;
            }
            set {
                this.thresholdUseTrainingFieldSpecified = value;
            }
        }
        
        public bool UnknownAnnotationAge {
            get {
                return this.unknownAnnotationAgeField;
            }
            set {
                this.unknownAnnotationAgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnknownAnnotationAgeSpecified {
            get {
                return this.unknownAnnotationAgeFieldSpecified;
            }
            set {
                this.unknownAnnotationAgeFieldSpecified = value;
            }
        }
        
        public bool UnknownAnnotationArea {
            get {
                return this.unknownAnnotationAreaField;
            }
            set {
                this.unknownAnnotationAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnknownAnnotationAreaSpecified {
            get {
                return this.unknownAnnotationAreaFieldSpecified;
            }
            set {
                this.unknownAnnotationAreaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UnknownAnnotationBorderColor {
            get {
                return this.unknownAnnotationBorderColorField;
            }
            set {
                this.unknownAnnotationBorderColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UnknownAnnotationFontColor {
            get {
                return this.unknownAnnotationFontColorField;
            }
            set {
                this.unknownAnnotationFontColorField = value;
            }
        }
        
        public bool UnknownAnnotationGender {
            get {
                return this.unknownAnnotationGenderField;
            }
            set {
                this.unknownAnnotationGenderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnknownAnnotationGenderSpecified {
            get {
                return this.unknownAnnotationGenderFieldSpecified;
            }
            set {
                this.unknownAnnotationGenderFieldSpecified = value;
            }
        }
        
        public bool UnknownAnnotationName {
            get {
                return this.unknownAnnotationNameField;
            }
            set {
                this.unknownAnnotationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnknownAnnotationNameSpecified {
            get {
                return this.unknownAnnotationNameFieldSpecified;
            }
            set {
                this.unknownAnnotationNameFieldSpecified = value;
            }
        }
        
        public bool UnknownBlur {
            get {
                return this.unknownBlurField;
            }
            set {
                this.unknownBlurField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnknownBlurSpecified {
            get {
                return this.unknownBlurFieldSpecified;
            }
            set {
                this.unknownBlurFieldSpecified = value;
            }
        }
        
        public bool UnknownList {
            get {
                return this.unknownListField;
            }
            set {
                this.unknownListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnknownListSpecified {
            get {
                return this.unknownListFieldSpecified;
            }
            set {
                this.unknownListFieldSpecified = value;
            }
        }
        
        public bool UnknownLog {
            get {
                return this.unknownLogField;
            }
            set {
                this.unknownLogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnknownLogSpecified {
            get {
                return this.unknownLogFieldSpecified;
            }
            set {
                this.unknownLogFieldSpecified = value;
            }
        }
    }


}
