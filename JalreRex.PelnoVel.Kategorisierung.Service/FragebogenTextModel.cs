/*
 * Copies the Vorspann and Nachspann texts of a Fragebogen into a model whose two texts are
 * settable, and leaves both null when no Fragebogen is given.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class FragebogenTextModel
    {
        public FragebogenTextModel(Fragebogen fb) {
            if (fb == null) {
                Vorspann = null;
                Nachspann = null;
            } else {
                Vorspann = fb.Vorspann;
                Nachspann = fb.Nachspann;
            }
        }

        public string Vorspann { get; set; }
        public string Nachspann { get; set; }
    }
}
