using System.Collections.Generic;

namespace RaldeDex
{
    /// <summary>
    /// The list of UC_ListRecognized for the unknown people of FML ("Unknown 1", ...): one tile per
    /// label, showing the latest face grouped under it.
    /// </summary>
    public class UC_ListUnknown : UC_ListRecognized
    {
        protected override List<ListViewItem> NewItems()
        {
            return NewItems(FML.DictionaryUnknownFaces, false);
        }
    }
}
