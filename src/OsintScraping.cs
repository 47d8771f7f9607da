/*
 * Describes one scraping entry by name, address, status and guid, plus six string parameters whose
 * meaning the class itself leaves open.
 */
using System;

namespace RaldeDex
{
    public class OsintScraping
    {
        public string Name { get; set; }
        public string Address { get; set; }

        public string Status { get; set; }
        public string Guid { get; set; }

        public string Param_1 { get; set; }
        public string Param_2 { get; set; }
        public string Param_3 { get; set; }
        public string Param_4 { get; set; }
        public string Param_5 { get; set; }
        public string Param_6 { get; set; }

    }
}
