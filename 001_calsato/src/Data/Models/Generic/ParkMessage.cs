/*
 * Pairs a Parks record with a message string. Unlike the models beside it, its properties are
 * readable and carry no JSON key attributes, so Json.NET uses the names Park and Message.
 */
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class ParkMessage
    {
        Parks park = null;
        string message = null;

        public Parks Park
        {
            get { return park; }
            set { park = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public ParkMessage() { }

        public ParkMessage(Parks park, string message)
        {
            Park = park;
            Message = message;
        }
    }
}
