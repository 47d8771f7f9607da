/*
 * Pairs two link ids with a count; linkSource is a plain field left null until assigned.
 */
using System.Collections.Generic;

namespace RaldeDex
{
    public class LinkObject
    {
        public string linkId1 { get; set; }
        public string linkId2 { get; set; }
        public int linkCount { get; set; }
        public Dictionary<string, string> linkSource;
    }
}
