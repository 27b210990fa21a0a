/*
 * Serves the questions of one questionnaire in a fixed order and builds an overview model for
 * categorising them. A constructor fixes the questionnaire id and its text model. Every query then
 * reads the question list afresh through the service, keeps only that id's questions and orders
 * them by Nr, then Sub1, then Sub2, so the first, next, previous and group lookups all walk the
 * same sequence. The questionnaire data used for the question models is created on first use and
 * then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    public class AlmhuettenFragebogen : FragebogenIF
    {
        /// <summary>
        /// Looks up the questionnaire by its system kind; when the service finds none, the id and
        /// the text model keep their default values, and the later queries and the overview run
        /// with them.
        /// </summary>
        public AlmhuettenFragebogen( Service srv )
        {
            this.srv = srv;

            Fragebogen fb = srv.ReadFragebogen( FragebogenSystem.AlmhuettenFragebogen );
            if(fb != null)
            {
                fragebogen = fb.FragebogenID;
                textModel = new FragebogenTextModel( fb );
            }
        }

        /// <summary>
        /// Takes the given id as it is and passes whatever ReadFragebogen returns straight to the
        /// text model, with no null branch as in the other constructor.
        /// </summary>
        public AlmhuettenFragebogen( Service srv, Guid fragebogen )
        {
            this.srv = srv;

            this.fragebogen = fragebogen;
            textModel = new FragebogenTextModel( srv.ReadFragebogen( fragebogen ) );
        }

        public UebersichtModelIF GetKategorisierungFragebogen()
        {
            // Both result parts get NoValue(false) and a maximum of zero points before any
            // question is added; the model carries this instance's single text model.
            UebersichtModel ret = new UebersichtModel( FragebogenSystem.AlmhuettenFragebogen );
            ret.Kategorisierung = new KategorisierungenModel();
            ret.Fragen = new List<FrageModel>();
            ret.Ergebnis13.NoValue( false );
            ret.Ergebnis13.PunkteMax = 0;
            ret.Ergebnis47.NoValue( false );
            ret.Ergebnis47.PunkteMax = 0;
            ret.FBTexte = new List<FragebogenTextModel>();
            ret.FBTexte.Add( textModel );


            FrageModel f;

            // Each question, in Nr/Sub1/Sub2 order, becomes one FrageModel; the FB access here
            // creates the shared questionnaire data on its first use.
            List<Fragen> kat = GetKategorisierungFragen();
            foreach(Fragen frage in kat)
            {
                f = new FrageModel( FragebogenSystem.AlmhuettenFragebogen, FB, frage, true, false );
                ret.Fragen.Add( f );
            }

            return ret;
        }

        public List<Fragen> GetKategorisierungFragen()
        {
            return (from f in this.Fragen
                    where f.FragebogenID == fragebogen
                    orderby f.Nr, f.Sub1, f.Sub2
                    select f).ToList();

        }

        public Fragen GetErsteFrage()
        {
            return (from f in this.Fragen
                    where f.FragebogenID == fragebogen
                    orderby f.Nr, f.Sub1, f.Sub2
                    select f).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first question of the lowest group number at or above Gruppe, so if group 3
        /// has no questions, Gruppe 3 yields the first question of group 4; null when no group
        /// follows.
        /// </summary>
        public Fragen GetFrageGruppe( int Gruppe )
        {
            return (from f in this.Fragen
                    where f.FragebogenID == fragebogen && f.Nr >= Gruppe
                    orderby f.Nr, f.Sub1, f.Sub2
                    select f).FirstOrDefault();
        }

        public Fragen GetFrageGruppe( int Gruppe, byte Sub )
        {
            // Sub bounds only the group Gruppe itself; later groups start at their first question.
            return (from f in this.Fragen
                    where f.FragebogenID == fragebogen && (f.Nr > Gruppe || (f.Nr == Gruppe && f.Sub1 >= Sub))
                    orderby f.Nr, f.Sub1, f.Sub2
                    select f).FirstOrDefault();
        }

        /// <summary>
        /// Compares (Nr, Sub1, Sub2) lexicographically and takes the smallest key strictly greater;
        /// after (2,1,3) the candidates are (2,1,4), then (2,2,x), then (3,x,x). Null after the
        /// last question.
        /// </summary>
        public Fragen GetNextFrage( int nr, byte sub1, byte sub2 )
        {
            return (from f in this.Fragen
                    where f.FragebogenID == fragebogen && (f.Nr > nr || (f.Nr == nr && f.Sub1 > sub1) || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 > sub2))
                    orderby f.Nr, f.Sub1, f.Sub2
                    select f).FirstOrDefault();
        }

        /// <summary>
        /// Mirrors GetNextFrage: it keeps only keys strictly smaller and sorts them descending, so
        /// the first hit is the nearest predecessor; null before the first question.
        /// </summary>
        public Fragen GetPreviousFrage( int nr, byte sub1, byte sub2 )
        {
            return (from f in this.Fragen
                    where f.FragebogenID == fragebogen && (f.Nr < nr || (f.Nr == nr && f.Sub1 < sub1) || (f.Nr == nr && f.Sub1 == sub1 && f.Sub2 < sub2))
                    orderby f.Nr descending, f.Sub1 descending, f.Sub2 descending
                    select f).FirstOrDefault();
        }

        /// <summary>
        /// Not cached: each access calls ReadFragen again, so every query above works on the list
        /// the service returns at that moment.
        /// </summary>
        private List<Fragen> Fragen
        {
            get
            {
                return srv.ReadFragen( fragebogen );
            }
        }

        /// <summary>
        /// Built once on first access and reused by every later overview that this instance
        /// creates.
        /// </summary>
        private FragebogenDaten FB
        {
            get
            {
                if(fbDaten == null)
                {
                    fbDaten = new FragebogenDaten( srv, fragebogen );

                }
                return fbDaten;
            }
        }

        #region Fields
        private Service srv;
        private FragebogenDaten fbDaten;
        private Guid fragebogen;
        private FragebogenTextModel textModel;
        #endregion
    }
}
