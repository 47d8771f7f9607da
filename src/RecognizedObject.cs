/*
 * Groups an ObjectFrame list and an ObjectFace list, both started empty, under one name and
 * description.
 */
using System.Collections.Generic;

namespace RaldeDex
{
    public class RecognizedObject
    {
        public List<ObjectFrame> so = new List<ObjectFrame>();
        public List<ObjectFace> fo = new List<ObjectFace>();

        public string RecognizedName;
        public string RecognizedDescription;
    }
}
