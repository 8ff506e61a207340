/*
 * Carries a login request payload as a single settable string property.
 */
using ProtoBuf;

namespace ZalraVia.Models
{
    /// <summary>
    /// LoginArg
    /// </summary>
    public class LoginArg
    {
        public string Data { get; set; }
    }
}
