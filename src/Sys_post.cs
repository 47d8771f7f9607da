/*
 * Maps a SolrNet document whose only field is its unique key id.
 */
using SolrNet.Attributes;
using SolrNet;

namespace RaldeDex
{
    public class Sys_post
    {
        [SolrUniqueKey("id")]
        public string id { get; set; }
    }
}
