using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Luxand;

namespace RaldeDex
{
    /// <summary>
    /// The faces of one view (an image, a video or a stream). Each face FeedFrame finds gets a
    /// name: a target of the open project (FDR.RecognizeFace), else a name this view has already
    /// seen whose faces it matches, else a new "Unknown n". Each name keeps its faces twice, in
    /// DictionaryTrainedFaces and in DictionaryRecognizedFaces or DictionaryUnknownFaces, the two
    /// lists in step (one index is one face in both); DictionaryTrainedFrames holds the name's
    /// details and first face. The live dictionaries hold the names seen in the last
    /// ThresholdRetention seconds.
    /// </summary>
    public class FML
    {
        public MainWindow mainWindow;
        /// <summary>
        /// The file the view shows; the frames fed from a video or stream are its frames.
        /// </summary>
        public ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// "Video" or "Stream"; an image view leaves it empty.
        /// </summary>
        public string Type;
        /// <summary>
        /// The last FeedFrame added a name, or a name was merged or removed.
        /// </summary>
        public bool DictionaryChanged = false;
        /// <summary>
        /// The last FeedFrame stored a face, so GetDictionaryFrames gives more.
        /// </summary>
        public bool DictionaryFrameChanged = false;

        public Dictionary<string, List<ObjectFace>> DictionaryTrainedFaces = new Dictionary<string, List<ObjectFace>>();
        public Dictionary<string, ObjectFrame> DictionaryTrainedFrames = new Dictionary<string, ObjectFrame>();
        public Dictionary<string, List<ObjectFace>> DictionaryRecognizedFaces = new Dictionary<string, List<ObjectFace>>();
        public Dictionary<string, List<ObjectFace>> DictionaryUnknownFaces = new Dictionary<string, List<ObjectFace>>();
        public Dictionary<string, ObjectFrame> DictionaryLiveRecognized = new Dictionary<string, ObjectFrame>();
        public Dictionary<string, ObjectFrame> DictionaryLiveUnknown = new Dictionary<string, ObjectFrame>();

        private int unknownId = 1;
        private string unknownLabel = "Unknown ";
        /// <summary>
        /// When each name last stored a face (seconds since 1970).
        /// </summary>
        private Dictionary<string, double> dictionaryLastStored = new Dictionary<string, double>();

        #region "Feed"
        /// <summary>
        /// Finds and names the faces of the frame, stores them, updates the live names and draws
        /// the annotation into the frame's FrameBitmapSource. A video or stream stores a face of
        /// a name at most once per ThresholdRetention seconds, so a long run keeps a sample of
        /// each person rather than every frame; an image stores all of its faces.
        /// </summary>
        public void FeedFrame(ObjectFrame _objectFrame)
        {
            DictionaryChanged = false;
            DictionaryFrameChanged = false;
            RaldeDexWS_IIS.ObjectDataItemConfig config = _objectFrame.ObjectDataItemConfig;
            double now = (DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;

            // The image view's filters work on the Mat, so an image read only as bytes gets one.
            if (_objectFrame.FrameMatImage == null && _objectFrame.FrameByteMedia != null) _objectFrame.FrameMatImage = new Converter().ByteToMat(_objectFrame.FrameByteMedia);

            // Age and gender are estimated only when the annotation shows them.
            int calculateAgeGender = (config.RecognizedAnnotationAge || config.RecognizedAnnotationGender || config.UnknownAnnotationAge || config.UnknownAnnotationGender) ? 1 : 0;
            new FunctionEnroll(mainWindow).ProcessImage(_objectFrame, false, calculateAgeGender, 0, 0);

            foreach (ObjectFace face in _objectFrame.ListFaces)
            {
                mainWindow.FDR.RecognizeFace(face);
                if (face.RecognizedGuidTargetProfile == null)
                {
                    float similarity;
                    string name = BestTrainedName(face, config, out similarity);
                    if (name != null)
                    {
                        CopyName(DictionaryTrainedFaces[name][0], face);
                        if (face.RecognizedGuidTargetProfile != null)
                        {
                            face.RecognizedSimilarityDouble = similarity;
                            face.RecognizedSimilarity = (int)Math.Round(similarity * 100);
                        }
                    }
                    else
                    {
                        face.RecognizedName = unknownLabel + unknownId.ToString();
                        unknownId++;
                    }
                }
                face.Filename = SelectedObjectFrame != null ? SelectedObjectFrame.FileName : _objectFrame.FileName;
                face.DetectedBitmapSource = new Converter().DrawingImageToBitmapSource(face.DetectedDrawingImage);

                StoreFace(face, config, now);
                SetLive(face, now);
            }

            // Names not seen for ThresholdRetention seconds leave the live dictionaries.
            foreach (Dictionary<string, ObjectFrame> live in new[] { DictionaryLiveRecognized, DictionaryLiveUnknown })
            {
                foreach (string name in live.Where(item => now - item.Value.FrameTimestampDouble > config.ThresholdRetention).Select(item => item.Key).ToList())
                    live.Remove(name);
            }

            mainWindow.FDR.DrawAnnotation(_objectFrame);

            // A video or stream makes a new engine image for every frame; this one is done with.
            if ((Type == "Video" || Type == "Stream") && _objectFrame.FrameCImage != null)
            {
                _objectFrame.FrameCImage.Dispose();
                _objectFrame.FrameCImage = null;
            }
        }

        /// <summary>
        /// The name whose stored faces the face matches best, at least at ThresholdTraining; null
        /// when none does. Without ThresholdUseTraining only the unknown names are matched, at
        /// ThresholdRecognition: a target is then named by FDR alone.
        /// </summary>
        private string BestTrainedName(ObjectFace _objectFace, RaldeDexWS_IIS.ObjectDataItemConfig _config, out float _similarity)
        {
            float threshold = _config.ThresholdUseTraining ? _config.ThresholdTraining : _config.ThresholdRecognition;
            string bestName = null;
            _similarity = 0;

            foreach (KeyValuePair<string, List<ObjectFace>> trained in DictionaryTrainedFaces)
            {
                if (!_config.ThresholdUseTraining && !DictionaryUnknownFaces.ContainsKey(trained.Key)) continue;

                foreach (ObjectFace trainedFace in trained.Value)
                {
                    float similarity = 0;
                    if (FSDK.MatchFaces(ref _objectFace.DetectedTemplate, ref trainedFace.DetectedTemplate, ref similarity) != 0) continue;
                    if (similarity >= threshold && similarity > _similarity)
                    {
                        _similarity = similarity;
                        bestName = trained.Key;
                    }
                }
            }

            return bestName;
        }

        /// <summary>
        /// Gives the face the name of another face and, for a target, its target details.
        /// </summary>
        private void CopyName(ObjectFace _from, ObjectFace _to)
        {
            _to.RecognizedName = _from.RecognizedName;
            _to.RecognizedGuidTargetProfile = _from.RecognizedGuidTargetProfile;
            _to.RecognizedGuidTargetSet = _from.RecognizedGuidTargetSet;
            _to.RecognizedGuidTargetItem = _from.RecognizedGuidTargetItem;
            _to.RecognizedGuidTargetTemplate = _from.RecognizedGuidTargetTemplate;
            _to.RecognizedTargetSetName = _from.RecognizedTargetSetName;
            _to.RecognizedCountry = _from.RecognizedCountry;
            _to.RecognizedDescription = _from.RecognizedDescription;
            _to.RecognizedPriority = _from.RecognizedPriority;
            _to.RecognizedPriorityColor = _from.RecognizedPriorityColor;
            _to.RecognizedType = _from.RecognizedType;
            _to.RecognizedByte = _from.RecognizedByte;
            if (_from.RecognizedGuidTargetProfile != null)
            {
                _to.RecognizedAge = _from.RecognizedAge;
                _to.RecognizedGender = _from.RecognizedGender;
            }
        }

        /// <summary>
        /// Adds the face to its name's lists, creating the name (and its trained frame) first.
        /// </summary>
        private void StoreFace(ObjectFace _objectFace, RaldeDexWS_IIS.ObjectDataItemConfig _config, double _now)
        {
            string name = _objectFace.RecognizedName;
            bool isRecognized = _objectFace.RecognizedGuidTargetProfile != null;

            if (!DictionaryTrainedFaces.ContainsKey(name))
            {
                DictionaryTrainedFaces.Add(name, new List<ObjectFace>());
                DictionaryTrainedFrames[name] = new ObjectFrame()
                {
                    // Only a target's frame has a Guid (its profile): faces can be added to it.
                    Guid = _objectFace.RecognizedGuidTargetProfile,
                    Name = name,
                    GuidTargetProfile = _objectFace.RecognizedGuidTargetProfile,
                    GuidTargetSet = _objectFace.RecognizedGuidTargetSet,
                    Age = _objectFace.RecognizedAge,
                    Gender = _objectFace.RecognizedGender,
                    Country = _objectFace.RecognizedCountry ?? "",
                    Description = _objectFace.RecognizedDescription,
                    TargetPriority = _objectFace.RecognizedPriority,
                    TargetType = _objectFace.RecognizedType,
                    Similarity = (float)_objectFace.RecognizedSimilarityDouble,
                    FileName = _objectFace.Filename,
                    FrameTimestamp = _objectFace.DetectedTimestamp,
                    FrameTimeframe = _objectFace.DetectedTimeframe,
                    FrameDrawingImage = _objectFace.DetectedDrawingImage,
                    FrameBitmapSource = _objectFace.DetectedBitmapSource,
                    ListFaces = DictionaryTrainedFaces[name]
                };
                DictionaryChanged = true;
            }
            else if ((Type == "Video" || Type == "Stream") && dictionaryLastStored.ContainsKey(name) && _now - dictionaryLastStored[name] < _config.ThresholdRetention)
            {
                return;
            }

            Dictionary<string, List<ObjectFace>> faces = DictionaryRecognizedFaces.ContainsKey(name) ? DictionaryRecognizedFaces : DictionaryUnknownFaces.ContainsKey(name) ? DictionaryUnknownFaces : isRecognized ? DictionaryRecognizedFaces : DictionaryUnknownFaces;
            if (!faces.ContainsKey(name)) faces.Add(name, new List<ObjectFace>());

            DictionaryTrainedFaces[name].Add(_objectFace);
            faces[name].Add(_objectFace);
            dictionaryLastStored[name] = _now;
            DictionaryFrameChanged = true;
        }

        /// <summary>
        /// Makes the face its name's live entry: the detected face in FrameBitmapSource, the
        /// target's stored image (or the face again) in FrameDrawingImage. As with the trained
        /// frames, only a target's entry has a Guid (its profile).
        /// </summary>
        private void SetLive(ObjectFace _objectFace, double _now)
        {
            bool isRecognized = _objectFace.RecognizedGuidTargetProfile != null;
            (isRecognized ? DictionaryLiveRecognized : DictionaryLiveUnknown)[_objectFace.RecognizedName] = new ObjectFrame()
            {
                Guid = _objectFace.RecognizedGuidTargetProfile,
                Name = _objectFace.RecognizedName,
                GuidTargetProfile = _objectFace.RecognizedGuidTargetProfile,
                GuidTargetSet = _objectFace.RecognizedGuidTargetSet,
                Age = _objectFace.RecognizedAge,
                Gender = _objectFace.RecognizedGender,
                Country = _objectFace.RecognizedCountry ?? "",
                Description = _objectFace.RecognizedDescription ?? "",
                TargetPriority = _objectFace.RecognizedPriority,
                TargetType = _objectFace.RecognizedType,
                Similarity = (float)_objectFace.RecognizedSimilarityDouble,
                FileName = _objectFace.Filename,
                FrameTimestamp = _objectFace.DetectedTimestamp,
                FrameTimeframe = _objectFace.DetectedTimeframe,
                FrameTimestampDouble = _now,
                FrameBitmapSource = _objectFace.DetectedBitmapSource,
                FrameDrawingImage = isRecognized && _objectFace.RecognizedByte != null ? new Converter().ByteArrayToDrawingImage(_objectFace.RecognizedByte) : _objectFace.DetectedDrawingImage,
                ListFaces = new List<ObjectFace>() { _objectFace }
            };
        }
        #endregion

        #region "Names"
        /// <summary>
        /// The stored faces of the name, newest first, as "FrameFace" tiles: ListIndex is the
        /// face's index in the name's lists, Timeframe its frame (a video seeks there).
        /// </summary>
        public ObservableCollection<ListViewItem> GetDictionaryFrames(string _name)
        {
            ObservableCollection<ListViewItem> list = new ObservableCollection<ListViewItem>();
            if (_name == null || !DictionaryTrainedFaces.ContainsKey(_name)) return list;

            List<ObjectFace> faces = DictionaryTrainedFaces[_name];
            for (int i = faces.Count - 1; i >= 0; i--)
            {
                ObjectFace face = faces[i];
                ObjectFrame frame = new ObjectFrame()
                {
                    Name = _name,
                    GuidTargetProfile = face.RecognizedGuidTargetProfile,
                    GuidTargetSet = face.RecognizedGuidTargetSet
                };
                frame.ListFaces.Add(face);

                list.Add(new ListViewItem()
                {
                    Guid = face.Guid,
                    Type = "FrameFace",
                    Name1 = _name,
                    Title1 = face.DetectedTimestamp,
                    Probability1 = "-1",
                    ListIndex = i,
                    Timeframe = face.DetectedTimeframe,
                    DetectedFace1 = face.DetectedBitmapSource,
                    ObjectFace1 = face,
                    ObjectFrame1 = frame,
                    Train_FML = this,
                    SourceName = face.Filename,
                    TileColor1 = "Black",
                    BorderColor1 = "Black"
                });
            }

            return list;
        }

        /// <summary>
        /// Moves the faces of _from to _to, where they take _to's name and target details, and
        /// removes _from.
        /// </summary>
        public void MergeTraining(string _from, string _to)
        {
            if (_from == _to || !DictionaryTrainedFaces.ContainsKey(_from) || !DictionaryTrainedFaces.ContainsKey(_to)) return;

            ObjectFace reference = DictionaryTrainedFaces[_to].FirstOrDefault();
            Dictionary<string, List<ObjectFace>> faces = DictionaryRecognizedFaces.ContainsKey(_to) ? DictionaryRecognizedFaces : DictionaryUnknownFaces;
            if (!faces.ContainsKey(_to)) faces.Add(_to, new List<ObjectFace>());

            foreach (ObjectFace face in DictionaryTrainedFaces[_from])
            {
                if (reference != null) CopyName(reference, face);
                else face.RecognizedName = _to;
                DictionaryTrainedFaces[_to].Add(face);
                faces[_to].Add(face);
            }

            RemoveTraining(_from);
        }

        /// <summary>
        /// Forgets the name and all its faces.
        /// </summary>
        public void RemoveTraining(string _name)
        {
            if (_name == null) return;

            DictionaryTrainedFaces.Remove(_name);
            DictionaryTrainedFrames.Remove(_name);
            DictionaryRecognizedFaces.Remove(_name);
            DictionaryUnknownFaces.Remove(_name);
            DictionaryLiveRecognized.Remove(_name);
            DictionaryLiveUnknown.Remove(_name);
            dictionaryLastStored.Remove(_name);
            DictionaryChanged = true;
            DictionaryFrameChanged = true;
        }
        #endregion
    }
}
