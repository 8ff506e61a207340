/*
 * Pairs a text message with a raw byte-array result payload.
 */
using ProtoBuf;

namespace ZalraVia.Models
{
    public class Result
    {
        public string message { get; set; }
        public byte[] result { get; set; }
    }
}
