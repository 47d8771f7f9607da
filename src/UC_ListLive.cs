using System.Collections.Generic;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// The list of UC_ListRecognized for the faces of the current frame, recognised ones first,
    /// then unknown ones, from FML's live dictionaries.
    /// </summary>
    public class UC_ListLive : UC_ListRecognized
    {
        protected override List<ListViewItem> NewItems()
        {
            List<ListViewItem> list = new List<ListViewItem>();
            foreach (KeyValuePair<string, ObjectFrame> item in FML.DictionaryLiveRecognized.ToList())
            {
                list.Add(NewItem(item.Key, item.Value, "Recognized"));
            }
            foreach (KeyValuePair<string, ObjectFrame> item in FML.DictionaryLiveUnknown.ToList())
            {
                list.Add(NewItem(item.Key, item.Value, "Detected"));
            }
            return list;
        }

        /// <summary>
        /// A live frame holds the face seen now (FrameBitmapSource) and the person it was matched
        /// to; unknown faces have no probability ("-1").
        /// </summary>
        private ListViewItem NewItem(string _name, ObjectFrame _frame, string _type)
        {
            ObjectFace face = _frame.ListFaces.Count > 0 ? _frame.ListFaces[_frame.ListFaces.Count - 1] : null;
            return new ListViewItem
            {
                Guid = _name,
                Type = _type,
                Title1 = _name,
                Name1 = _name,
                Description = _frame.Description,
                Age1 = _frame.Age,
                Gender1 = _frame.Gender,
                Probability1 = (_type == "Recognized" && face != null) ? face.RecognizedSimilarity.ToString() + "%" : "-1",
                TargetPriority = _frame.TargetPriority,
                TargetType = _frame.TargetType,
                DetectedFace1 = _frame.FrameBitmapSource,
                ObjectFace1 = face,
                ObjectFrame1 = _frame,
                Train_FML = FML
            };
        }

        /// <summary>
        /// A live tile is replaced when it shows another frame.
        /// </summary>
        protected override bool IsChanged(ListViewItem _shown, ListViewItem _item)
        {
            return _shown.ObjectFrame1 != _item.ObjectFrame1;
        }
    }
}
