/*
 * Holds an ID and a title, both given to the constructor and both settable afterwards.
 */
using System.Web;

namespace JalreRex.PelnoVel.Kategorisierung.Service {
    public class SOption {

        public SOption(string id, string title) {
            ID = id;
            Title = title;
        }
        public string ID { get; set; }
        public string Title { get; set; }
    }
}
