/*
 * Gathers statistics over a stream of analysed image frames and groups the faces found in them
 * into known people and numbered unknown clusters. FeedFrame is called once per frame: it counts
 * each non-empty metadata value, truncates the creation time to its day, sends every face to FDR
 * for recognition, and clusters faces that FDR does not recognise by template similarity. The
 * per-file label lists it builds are later paired by Sort into co-occurrence links. Sort then
 * turns every counter into a list of keys ordered by count, or by date key for the timeline, so
 * Sort belongs after the last FeedFrame.
 */
using System;
using System.Linq;
using System.Media;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Util;
using Emgu.CV.Structure;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Documents;

namespace RaldeDex
{
    /// <summary>
    /// All collections belong to the instance and only grow: FeedFrame adds or increments entries,
    /// Sort appends to the sorted lists, and nothing here removes or clears an entry.
    /// </summary>
    public class FAI
    {
        /// <summary>
        /// Must be assigned before FeedFrame receives a frame with faces, because every face goes
        /// through FDR.RecognizeFace.
        /// </summary>
        public FDR FDR;
        /// <summary>
        /// Number used for the next new unknown cluster label; it starts at 1 and only increases,
        /// so labels are not reused within one instance.
        /// </summary>
        private int unknownId = 1;
        /// <summary>
        /// The trailing space separates the label from the number, giving labels such as "Unknown
        /// 1", "Unknown 2".
        /// </summary>
        private string unknownLabel = "Unknown ";

        // FACE THRESHOLD CONFIDANCE LEVEL
        public bool IsConfSetRecognitionSet = false;
        public bool IsConfSetQualitySet = false;

        public float ConfThresholdRecognition = 0.98f;
        public int ConfThresholdQuality = 2;
        /// <summary>
        /// Unix epoch in UTC; FileDateCreated is read as a count of seconds from this instant and
        /// written back in the same form.
        /// </summary>
        DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // FAI HISTORY
        public Dictionary<string, string> DictionaryFaceFile = new Dictionary<string, string>();
        /// <summary>
        /// Both known names and unknown labels appear as keys of this dictionary and of
        /// DictionaryFaceFile, which maps each key to itself and so works as a set of
        /// label+FileName pairs already stored.
        /// </summary>
        public Dictionary<string, List<ObjectFace>> DictionaryDetectedRecognizedFaces = new Dictionary<string, List<ObjectFace>>();
        /// <summary>
        /// Unknown label to the faces clustered under it; every stored face here becomes a
        /// reference template for matching later unknown faces.
        /// </summary>
        public Dictionary<string, List<ObjectFace>> DictionaryDetectedUnknownFaces = new Dictionary<string, List<ObjectFace>>();
        /// <summary>
        /// Full file name to the labels of the faces stored for that file, in the order they were
        /// stored, with one entry per stored face; Sort builds its links from these lists.
        /// </summary>
        public Dictionary<string, List<string>> DictionaryDetectedLinkFaces = new Dictionary<string, List<string>>();
        /// <summary>
        /// Full file name to the face objects added for that file.
        /// </summary>
        public Dictionary<string, List<ObjectFace>> DictionaryDetectedLinkObjectFaces = new Dictionary<string, List<ObjectFace>>();
        /// <summary>
        /// Filled only by Sort: an unordered label pair, stored under one "a,b" key, to a
        /// LinkObject that records which files hold both labels.
        /// </summary>
        public Dictionary<string, LinkObject> DictionaryLinkCount = new Dictionary<string, LinkObject>();

        // METADATA
        public Dictionary<string, int> DictionarySourceName = new Dictionary<string, int>();
        /// <summary>
        /// This table and the other string-to-int tables below count frames per distinct non-empty
        /// value; null and empty values are never counted.
        /// </summary>
        public Dictionary<string, int> DictionarySourceType = new Dictionary<string, int>();

        public Dictionary<string, int> DictionaryExifCameraBrand = new Dictionary<string, int>();
        public Dictionary<string, int> DictionaryExifCameraModel = new Dictionary<string, int>();
        public Dictionary<string, int> DictionaryExifCameraSerial = new Dictionary<string, int>();

        /// <summary>
        /// Frame Guid to the EXIF coordinate string; only the first value seen for a Guid is kept.
        /// </summary>
        public Dictionary<string, string> DictionaryExifLocationCoordinates = new Dictionary<string, string>();
        /// <summary>
        /// EXIF coordinate string to the number of frames that carry it.
        /// </summary>
        public Dictionary<string, int> DictionaryExifLocationCoordinatesCount = new Dictionary<string, int>();

        /// <summary>
        /// Keyed by the day-truncated seconds string that FeedFrame writes back into the frame, not
        /// by the raw timestamp.
        /// </summary>
        public Dictionary<string, int> DictionaryDateCreated = new Dictionary<string, int>();

        public Dictionary<string, int> DictionaryLocationName = new Dictionary<string, int>();
        public Dictionary<string, int> DictionaryLocationCountry = new Dictionary<string, int>();
        public Dictionary<string, int> DictionaryLocationState = new Dictionary<string, int>();
        public Dictionary<string, int> DictionaryLocationCity = new Dictionary<string, int>();
        public Dictionary<string, int> DictionaryLocationAddress = new Dictionary<string, int>();
        public Dictionary<string, int> DictionaryLocationPostalCode = new Dictionary<string, int>();
        /// <summary>
        /// Frame Guid to location coordinates, first value per Guid kept, independent of any date.
        /// </summary>
        public Dictionary<string, string> DictionaryLocationCoordinates = new Dictionary<string, string>();

        /// <summary>
        /// Long date label to a Guid-to-coordinates table; a bucket exists only for days that some
        /// frame's creation date has introduced.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> DictionaryLocationCoordinatesByDate = new Dictionary<string, Dictionary<string, string>>();

        //      DATA TABLES
        public Dictionary<string, ObjectFrame> DictionaryFrames = new Dictionary<string, ObjectFrame>();

        // SORTED LISTS
        public List<string> ListSortedRecognized = new List<string>();
        /// <summary>
        /// Every sorted list is empty until Sort runs and holds only keys, with the counts left in
        /// the source dictionaries.
        /// </summary>
        public List<string> ListSortedUnknown = new List<string>();
        public List<string> ListSortedLinks = new List<string>();

        public List<string> ListSortedSourceName = new List<string>();
        public List<string> ListSortedSourceType = new List<string>();

        public List<string> ListSortedExifCameraBrand = new List<string>();
        public List<string> ListSortedExifCameraModel = new List<string>();
        public List<string> ListSortedExifCameraSerial = new List<string>();

        public List<string> ListSortedExifLocationCoordinates = new List<string>();

        public List<string> ListSortedDateCreated = new List<string>();

        public List<string> ListSortedLocationName = new List<string>();
        public List<string> ListSortedLocationCountry = new List<string>();
        public List<string> ListSortedLocationState = new List<string>();
        public List<string> ListSortedLocationCity = new List<string>();
        public List<string> ListSortedLocationAddress = new List<string>();
        public List<string> ListSortedLocationPostalCode = new List<string>();

        /// <summary>
        /// Runs the metadata counting first and the face clustering second, and stores the frame
        /// only when at least one face was newly added to a label.
        /// </summary>
        public void FeedFrame(ObjectFrame Frame)
        {
            // Stays false unless some face adds a new label+FileName entry, so a frame whose faces
            // are all repeats is counted in metadata but not stored.
            bool Found = false;

            #region //          METADATA

            // FILE SOURCE NAME
            if ((Frame.FileSourceName != null) && (Frame.FileSourceName != ""))
            {
                // Each counter uses the same pattern: increment an existing key, otherwise start
                // it at 1.
                if (DictionarySourceName.ContainsKey(Frame.FileSourceName))
                {
                    DictionarySourceName[Frame.FileSourceName] = DictionarySourceName[Frame.FileSourceName] + 1;
                }
                else
                {
                    DictionarySourceName[Frame.FileSourceName] = 1;
                }
            }

            // FILE SOURCE TYPE
            if ((Frame.FileSourceType != null) && (Frame.FileSourceType != ""))
            {
                if (DictionarySourceType.ContainsKey(Frame.FileSourceType))
                {
                    DictionarySourceType[Frame.FileSourceType] = DictionarySourceType[Frame.FileSourceType] + 1;
                }
                else
                {
                    DictionarySourceType[Frame.FileSourceType] = 1;
                }
            }

            // EXIF CAMERA BRAND, MODEL, SERIAL
            if ((Frame.FileExifCameraBrand != null) && (Frame.FileExifCameraBrand != ""))
            {
                if (DictionaryExifCameraBrand.ContainsKey(Frame.FileExifCameraBrand))
                {
                    DictionaryExifCameraBrand[Frame.FileExifCameraBrand] = DictionaryExifCameraBrand[Frame.FileExifCameraBrand] + 1;
                }
                else
                {
                    DictionaryExifCameraBrand[Frame.FileExifCameraBrand] = 1;
                }
            }

            if ((Frame.FileExifCameraModel != null) && (Frame.FileExifCameraModel != ""))
            {
                if (DictionaryExifCameraModel.ContainsKey(Frame.FileExifCameraModel))
                {
                    DictionaryExifCameraModel[Frame.FileExifCameraModel] = DictionaryExifCameraModel[Frame.FileExifCameraModel] + 1;
                }
                else
                {
                    DictionaryExifCameraModel[Frame.FileExifCameraModel] = 1;
                }
            }

            if ((Frame.FileExifCameraSerial != null) && (Frame.FileExifCameraSerial != ""))
            {
                if (DictionaryExifCameraSerial.ContainsKey(Frame.FileExifCameraSerial))
                {
                    DictionaryExifCameraSerial[Frame.FileExifCameraSerial] = DictionaryExifCameraSerial[Frame.FileExifCameraSerial] + 1;
                }
                else
                {
                    DictionaryExifCameraSerial[Frame.FileExifCameraSerial] = 1;
                }
            }

            // EXIF COORDINATES
            if ((Frame.FileExifLocationCoordinates != null) && (Frame.FileExifLocationCoordinates != ""))
            {
                if (DictionaryExifLocationCoordinatesCount.ContainsKey(Frame.FileExifLocationCoordinates))
                {
                    DictionaryExifLocationCoordinatesCount[Frame.FileExifLocationCoordinates] = DictionaryExifLocationCoordinatesCount[Frame.FileExifLocationCoordinates] + 1;
                }
                else
                {
                    DictionaryExifLocationCoordinatesCount[Frame.FileExifLocationCoordinates] = 1;
                }

                // The coordinate count above rises for every frame, while this table keeps only
                // the first coordinates seen for a given Guid.
                if (!DictionaryExifLocationCoordinates.ContainsKey(Frame.Guid))
                {
                    DictionaryExifLocationCoordinates.Add(Frame.Guid, Frame.FileExifLocationCoordinates);

                }
            }

            // FILE DATE CREATED - DATE ONLY
            if ((Frame.FileDateCreated != null) && (Frame.FileDateCreated != ""))
            {
                // Double.Parse throws on text that is not a number, and with no try here that
                // stops FeedFrame before any face is processed.
                DateTime created = epoch.AddSeconds(Double.Parse(Frame.FileDateCreated));
                DateTime createdDay = new DateTime(created.Year, created.Month, created.Day);
                // For example, 1000000 seconds is 12 January 1970 13:46:40; the day part is 12
                // January, which is 950400 seconds (11 × 86400), and "950400" replaces the field
                // on the frame itself.
                Frame.FileDateCreated = ((int)(createdDay.Date - epoch).TotalSeconds).ToString();
                // ToLongDateString follows the current culture, so the label text, and with it the
                // by-date keys, depend on the machine's culture settings.
                Frame.FileDateCreatedLabel = epoch.AddSeconds(Double.Parse(Frame.FileDateCreated)).ToLongDateString();

                if (DictionaryDateCreated.ContainsKey(Frame.FileDateCreated))
                {
                    DictionaryDateCreated[Frame.FileDateCreated] = DictionaryDateCreated[Frame.FileDateCreated] + 1;
                }
                else
                {
                    DictionaryDateCreated[Frame.FileDateCreated] = 1;
                    // The bucket is created only the first time a day is counted, so a later frame
                    // on the same day reuses the existing bucket and its entries.
                    DictionaryLocationCoordinatesByDate[Frame.FileDateCreatedLabel] = new Dictionary<string, string>();


                }
            }

            // FILE LOCATION - NAME
            if ((Frame.FileLocationName != null) && (Frame.FileLocationName != ""))
            {
                if (DictionaryLocationName.ContainsKey(Frame.FileLocationName))
                {
                    DictionaryLocationName[Frame.FileLocationName] = DictionaryLocationName[Frame.FileLocationName] + 1;
                }
                else DictionaryLocationName[Frame.FileLocationName] = 1;
            }

            // FILE LOCATION - COUNTRY
            if ((Frame.FileLocationCountry != null) && (Frame.FileLocationCountry != ""))
            {
                if (DictionaryLocationCountry.ContainsKey(Frame.FileLocationCountry))
                {
                    DictionaryLocationCountry[Frame.FileLocationCountry] = DictionaryLocationCountry[Frame.FileLocationCountry] + 1;
                }
                else DictionaryLocationCountry[Frame.FileLocationCountry] = 1;
            }

            // FILE LOCATION - CITY
            if ((Frame.FileLocationCity != null) && (Frame.FileLocationCity != ""))
            {
                if (DictionaryLocationCity.ContainsKey(Frame.FileLocationCity))
                {
                    DictionaryLocationCity[Frame.FileLocationCity] = DictionaryLocationCity[Frame.FileLocationCity] + 1;
                }
                else DictionaryLocationCity[Frame.FileLocationCity] = 1;
            }

            // FILE LOCATION - STATE
            if ((Frame.FileLocationState != null) && (Frame.FileLocationState != ""))
            {
                if (DictionaryLocationState.ContainsKey(Frame.FileLocationState))
                {
                    DictionaryLocationState[Frame.FileLocationState] = DictionaryLocationState[Frame.FileLocationState] + 1;
                }
                else DictionaryLocationState[Frame.FileLocationState] = 1;
            }

            // FILE LOCATION - ADDRESS
            if ((Frame.FileLocationAddress != null) && (Frame.FileLocationAddress != ""))
            {
                if (DictionaryLocationAddress.ContainsKey(Frame.FileLocationAddress))
                {
                    DictionaryLocationAddress[Frame.FileLocationAddress] = DictionaryLocationAddress[Frame.FileLocationAddress] + 1;
                }
                else DictionaryLocationAddress[Frame.FileLocationAddress] = 1;
            }

            // FILE LOCATION - POSTALCODE
            if ((Frame.FileLocationPostalCode != null) && (Frame.FileLocationPostalCode != ""))
            {
                if (DictionaryLocationPostalCode.ContainsKey(Frame.FileLocationPostalCode))
                {
                    DictionaryLocationPostalCode[Frame.FileLocationPostalCode] = DictionaryLocationPostalCode[Frame.FileLocationPostalCode] + 1;
                }
                else DictionaryLocationPostalCode[Frame.FileLocationPostalCode] = 1;
            }

            // FILE LOCATION - COORDINATES OVERALL
            if ((Frame.FileLocationCoordinates != null) && (Frame.FileLocationCoordinates != ""))
            {
                // Unlike the date buckets, this table accepts any frame that has coordinates,
                // whether or not it has a creation date.
                if (!DictionaryLocationCoordinates.ContainsKey(Frame.Guid))
                {
                    DictionaryLocationCoordinates.Add(Frame.Guid, Frame.FileLocationCoordinates);

                }

                // This indexes the by-date dictionary only when the date block above has created
                // a bucket for this frame's label.
                if ((Frame.FileDateCreatedLabel != null) && DictionaryLocationCoordinatesByDate.ContainsKey(Frame.FileDateCreatedLabel) && !DictionaryLocationCoordinatesByDate[Frame.FileDateCreatedLabel].ContainsKey(Frame.Guid))
                {
                    DictionaryLocationCoordinatesByDate[Frame.FileDateCreatedLabel].Add(Frame.Guid, Frame.FileLocationCoordinates);

                }
            }
            #endregion

            // Reset so that only the face results below decide whether the frame is stored.
            Found = false;

            // RECOGNIZED AND UNKNOWN FACES
            for (int i = 0; i < Frame.ListFaces.Count; i++)
            {
                // Link lists are created only for files with at least one face, so a faceless
                // frame leaves no entry for Sort to pair.
                if (!DictionaryDetectedLinkFaces.ContainsKey(Frame.FileNameFull))
                {
                    DictionaryDetectedLinkFaces.Add(Frame.FileNameFull, new List<string>());
                    DictionaryDetectedLinkObjectFaces.Add(Frame.FileNameFull, new List<ObjectFace>());

                }

                // Each face is tagged with its file, the frame's FileName and the frame config
                // before recognition, so those values travel with it into every dictionary that
                // stores it.
                ObjectFace tmpObjectFace = Frame.ListFaces[i];
                tmpObjectFace.Filename = Frame.FileNameFull;
                tmpObjectFace.DetectedTimestamp = Frame.FileName;
                tmpObjectFace.ObjectDataManagementItemConfig = Frame.ObjectDataItemConfig;

                float bestConfidence = 0;
                string bestId = "";

                // The face returned by FDR replaces the local one; its RecognizedGuidTargetProfile
                // decides between the known and unknown branches.
                tmpObjectFace = FDR.RecognizeFace(tmpObjectFace);

                // Known faces are grouped by RecognizedName, so two profiles that report the same
                // name share one list.
                if (tmpObjectFace.RecognizedGuidTargetProfile != null)
                {
                    // The first face for a name creates its list and also marks name+FileName as
                    // seen, which makes the following check fail for this same face and prevents
                    // it from being added twice.
                    if (!DictionaryDetectedRecognizedFaces.ContainsKey(tmpObjectFace.RecognizedName))
                    {
                        DictionaryDetectedRecognizedFaces.Add(tmpObjectFace.RecognizedName, new List<ObjectFace>());
                        DictionaryDetectedRecognizedFaces[tmpObjectFace.RecognizedName].Add(tmpObjectFace);
                        DictionaryDetectedLinkFaces[Frame.FileNameFull].Add(tmpObjectFace.RecognizedName);
                        DictionaryDetectedLinkObjectFaces[Frame.FileNameFull].Add(tmpObjectFace);

                        DictionaryFaceFile.Add(tmpObjectFace.RecognizedName + Frame.FileName, tmpObjectFace.RecognizedName + Frame.FileName);
                        Found = true;
                    }

                    // Stores at most one face per name per FileName; a second face given the same
                    // name in the same frame is skipped and does not set Found.
                    if (!DictionaryFaceFile.ContainsKey(tmpObjectFace.RecognizedName + Frame.FileName))
                    {
                        DictionaryDetectedRecognizedFaces[tmpObjectFace.RecognizedName].Add(tmpObjectFace);
                        DictionaryDetectedLinkFaces[Frame.FileNameFull].Add(tmpObjectFace.RecognizedName);
                        DictionaryDetectedLinkObjectFaces[Frame.FileNameFull].Add(tmpObjectFace);

                        DictionaryFaceFile.Add(tmpObjectFace.RecognizedName + Frame.FileName, tmpObjectFace.RecognizedName + Frame.FileName);
                        Found = true;

                    }
                }
                else
                {
                    bestConfidence = 0;
                    bestId = "";


                    // Every face already stored under every unknown label is compared with the new
                    // face, including unknown faces stored earlier in this same frame.
                    foreach (KeyValuePair<string, List<ObjectFace>> objectFace in DictionaryDetectedUnknownFaces)
                    {
                        foreach (ObjectFace matchFace in objectFace.Value)
                        {
                            try
                            {
                                float match_out = 0;
                                Luxand.FSDK.MatchFaces(ref tmpObjectFace.DetectedTemplate, ref matchFace.DetectedTemplate, ref match_out);

                                // A score counts only when it reaches the frame config's
                                // recognition threshold and beats the current best; with the
                                // strict comparison, the first cluster to reach a tied top score
                                // keeps it.
                                if ((match_out >= Frame.ObjectDataItemConfig.ThresholdRecognition) && (match_out > bestConfidence))
                                {
                                    bestConfidence = match_out;
                                    bestId = objectFace.Key;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed comparison shows the error text and moves on to the
                                // next stored face, so one failure does not stop the clustering.
                                System.Windows.MessageBox.Show(ex.Message);
                            }
                        }
                    }

                    // An empty bestId means no stored unknown face reached the threshold.
                    if (bestId != "")
                    {
                        tmpObjectFace.RecognizedName = bestId;

                        // The face joins the best-matching cluster only when that label has no
                        // face yet for this FileName, the same once-per-frame rule used for known
                        // faces.
                        if (!DictionaryFaceFile.ContainsKey(tmpObjectFace.RecognizedName + Frame.FileName))
                        {
                            DictionaryDetectedUnknownFaces[bestId].Add(tmpObjectFace);
                            DictionaryDetectedLinkFaces[Frame.FileNameFull].Add(bestId);
                            DictionaryDetectedLinkObjectFaces[Frame.FileNameFull].Add(tmpObjectFace);
                            DictionaryFaceFile.Add(tmpObjectFace.RecognizedName + Frame.FileName, tmpObjectFace.RecognizedName + Frame.FileName);
                            Found = true;
                        }
                    }

                    else
                    {

                        // With no match, the face gets the current counter label, e.g. "Unknown 3"
                        // when unknownId is 3.
                        tmpObjectFace.RecognizedName = unknownLabel + unknownId.ToString();

                        if (!DictionaryDetectedUnknownFaces.ContainsKey(unknownLabel + unknownId.ToString()))
                        {
                            DictionaryDetectedUnknownFaces.Add(unknownLabel + unknownId.ToString(), new List<ObjectFace>());
                            DictionaryDetectedUnknownFaces[unknownLabel + unknownId.ToString()].Add(tmpObjectFace);
                            DictionaryDetectedLinkFaces[Frame.FileNameFull].Add(unknownLabel + unknownId.ToString());
                            DictionaryDetectedLinkObjectFaces[Frame.FileNameFull].Add(tmpObjectFace);

                            DictionaryFaceFile.Add(tmpObjectFace.RecognizedName + Frame.FileName, tmpObjectFace.RecognizedName + Frame.FileName);
                            Found = true;
                        }


                        else if (!DictionaryFaceFile.ContainsKey(tmpObjectFace.RecognizedName + Frame.FileName))
                        {
                            DictionaryDetectedUnknownFaces[unknownLabel + unknownId.ToString()].Add(tmpObjectFace);
                            DictionaryDetectedLinkFaces[Frame.FileNameFull].Add(unknownLabel + unknownId.ToString());

                            DictionaryFaceFile.Add(tmpObjectFace.RecognizedName + Frame.FileName, tmpObjectFace.RecognizedName + Frame.FileName);
                            Found = true;

                        }

                        // Moves the counter on after each new cluster, so the next unmatched face
                        // opens "Unknown 4" rather than joining "Unknown 3" without a template
                        // match.
                        unknownId++;
                    }
                }
            }


            // The frame is stored only after all its faces are processed, so its ListFaces already
            // hold the enriched and recognised face objects.
            if (Found == true)
                AddFrame(Frame);
        }

        /// <summary>
        /// The first frame stored for a full file name wins; a later frame with the same name is
        /// not stored.
        /// </summary>
        private void AddFrame(ObjectFrame Frame)
        {
            if (!DictionaryFrames.ContainsKey(Frame.FileNameFull))
            {
                DictionaryFrames.Add(Frame.FileNameFull, Frame);
            }
        }

        /// <summary>
        /// Reads the finished dictionaries, so it belongs after the last FeedFrame; a second call
        /// appends every key again and adds a fresh source file to every existing link.
        /// </summary>
        public void Sort()
        {
            // SORT SOURCE NAME
            foreach (KeyValuePair<string, int> KeyValue in DictionarySourceName.OrderByDescending(key => key.Value))
            {
                // OrderByDescending is stable, so values with equal counts keep the order in which
                // the dictionary enumerates them.
                ListSortedSourceName.Add(KeyValue.Key);
            }

            // SORT SOURCE TYPE BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionarySourceType.OrderByDescending(key => key.Value))
            {
                ListSortedSourceType.Add(KeyValue.Key);
            }

            // SORT CAMERA BRAND BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryExifCameraBrand.OrderByDescending(key => key.Value))
            {
                ListSortedExifCameraBrand.Add(KeyValue.Key);
            }

            // SORT CAMERA MODEL BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryExifCameraModel.OrderByDescending(key => key.Value))
            {
                ListSortedExifCameraModel.Add(KeyValue.Key);
            }

            // SORT CAMERA SERIAL BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryExifCameraSerial.OrderByDescending(key => key.Value))
            {
                ListSortedExifCameraSerial.Add(KeyValue.Key);
            }

            // SORT EXIF LOCATION COORDINATES BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryExifLocationCoordinatesCount.OrderByDescending(key => key.Value))
            {
                ListSortedExifLocationCoordinates.Add(KeyValue.Key);
            }

            // SORT TIMELINE BY DATE 
            foreach (KeyValuePair<string, int> KeyValue in DictionaryDateCreated.OrderByDescending(key => key.Key))
            {
                // The timeline is ordered by key, not by count, and the keys are strings, so the
                // default string comparer orders them by their text.
                ListSortedDateCreated.Add(KeyValue.Key);
            }


            // SORT LOCATION NAME BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryLocationName.OrderByDescending(key => key.Value))
            {
                ListSortedLocationName.Add(KeyValue.Key);
            }

            // SORT LOCATION COUNTRY BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryLocationCountry.OrderByDescending(key => key.Value))
            {
                ListSortedLocationCountry.Add(KeyValue.Key);
            }


            // SORT LOCATION STATE BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryLocationState.OrderByDescending(key => key.Value))
            {
                ListSortedLocationState.Add(KeyValue.Key);
            }


            // SORT LOCATION CITY BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryLocationCity.OrderByDescending(key => key.Value))
            {
                ListSortedLocationCity.Add(KeyValue.Key);
            }

            // SORT LOCATION ADDRESS BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryLocationAddress.OrderByDescending(key => key.Value))
            {
                ListSortedLocationAddress.Add(KeyValue.Key);
            }

            // SORT LOCATION POSTAL CODE BY COUNT
            foreach (KeyValuePair<string, int> KeyValue in DictionaryLocationPostalCode.OrderByDescending(key => key.Value))
            {
                ListSortedLocationPostalCode.Add(KeyValue.Key);
            }



            // SORT RECOGNIZED FACES BY COUNT
            Dictionary<string, int> tmpDictionaryDetectedRecognized = new Dictionary<string, int>();
            // Ranks people by how many faces are stored under each name, which is at most one face
            // per FileName.
            foreach (var ObjectFaces in DictionaryDetectedRecognizedFaces)
            {
                tmpDictionaryDetectedRecognized.Add(ObjectFaces.Key, ObjectFaces.Value.Count);
            }
            foreach (KeyValuePair<string, int> KeyValue in tmpDictionaryDetectedRecognized.OrderByDescending(key => key.Value))
            {
                ListSortedRecognized.Add(KeyValue.Key);
            }


            // Unknown clusters are ranked the same way, by the number of faces stored in each
            // cluster.
            Dictionary<string, int> tmpDictionaryDetectedUnknown = new Dictionary<string, int>();
            foreach (var ObjectFaces in DictionaryDetectedUnknownFaces)
            {
                tmpDictionaryDetectedUnknown.Add(ObjectFaces.Key, ObjectFaces.Value.Count);
            }
            foreach (KeyValuePair<string, int> KeyValue in tmpDictionaryDetectedUnknown.OrderByDescending(key => key.Value))
            {
                ListSortedUnknown.Add(KeyValue.Key);
            }


            // SORT LINKS BY COUNT 
            foreach (KeyValuePair<string, List<string>> DictionaryDetectedLinkFace in DictionaryDetectedLinkFaces)
            {
                // A file needs at least two stored labels to produce a pair.
                if (DictionaryDetectedLinkFace.Value.Count < 2)
                {
                    continue;
                }

                for (int i = 0; i < DictionaryDetectedLinkFace.Value.Count; i++)
                {
                    // Visits each unordered position pair once, with j always after i; a file with
                    // labels [A, B, C] yields A-B, A-C and B-C.
                    for (int j = i + 1; j < DictionaryDetectedLinkFace.Value.Count; j++)
                    {
                        // Two faces in one file under the same label do not link a label to
                        // itself.
                        if (DictionaryDetectedLinkFace.Value[i] == DictionaryDetectedLinkFace.Value[j])
                        {
                            continue;
                        }

                        String KeyValue = DictionaryDetectedLinkFace.Value[i] + "," + DictionaryDetectedLinkFace.Value[j];
                        // Checking both spellings keeps one entry per unordered pair, so "B,A"
                        // found in a later file adds to the existing "A,B" link.
                        String KeyValueReverse = DictionaryDetectedLinkFace.Value[j] + "," + DictionaryDetectedLinkFace.Value[i];

                        // linkSource is keyed by file name, so the link counts distinct files: for
                        // [A, B, A] in file X, the pair B-A finds "A,B" already holding X and
                        // leaves its count at 1.
                        if (DictionaryLinkCount.ContainsKey(KeyValue))
                        {
                            if (!DictionaryLinkCount[KeyValue].linkSource.ContainsKey(DictionaryDetectedLinkFace.Key))
                                DictionaryLinkCount[KeyValue].linkSource.Add(DictionaryDetectedLinkFace.Key, DictionaryDetectedLinkFace.Key);
                        }

                        else if (DictionaryLinkCount.ContainsKey(KeyValueReverse))
                        {
                            if (!DictionaryLinkCount[KeyValueReverse].linkSource.ContainsKey(DictionaryDetectedLinkFace.Key))
                                DictionaryLinkCount[KeyValueReverse].linkSource.Add(DictionaryDetectedLinkFace.Key, DictionaryDetectedLinkFace.Key);
                        }

                        else
                        {
                            // A new link takes its labels in the order of the first file that
                            // pairs them, and starts with that file as its only source.
                            LinkObject LinkObject = new LinkObject();
                            LinkObject.linkId1 = DictionaryDetectedLinkFace.Value[i];
                            LinkObject.linkId2 = DictionaryDetectedLinkFace.Value[j];
                            LinkObject.linkSource = new Dictionary<string, string>();
                            LinkObject.linkSource.Add(DictionaryDetectedLinkFace.Key, DictionaryDetectedLinkFace.Key);
                            if (!DictionaryLinkCount.ContainsKey(KeyValue))
                            {
                                DictionaryLinkCount.Add(KeyValue, LinkObject);
                            }

                            else if (!DictionaryLinkCount.ContainsKey(KeyValueReverse))
                            {
                                DictionaryLinkCount.Add(KeyValueReverse, LinkObject);
                            }
                        }
                    }
                }
            }

            // LINK HIGH COUNT
            Dictionary<string, int> tmpDictionaryDetectedLink = new Dictionary<string, int>();
            // A link's weight is the number of distinct files in which both labels appear.
            foreach (var LinkCount in DictionaryLinkCount)
            {
                tmpDictionaryDetectedLink.Add(LinkCount.Key, LinkCount.Value.linkSource.Count);
            }
            foreach (KeyValuePair<string, int> KeyValue in tmpDictionaryDetectedLink.OrderByDescending(key => key.Value))
            {
                // Keys keep their "a,b" form, so a reader of ListSortedLinks splits on the comma
                // to recover the two labels.
                ListSortedLinks.Add(KeyValue.Key);
            }
        }
    }
}
