/*
 * Describes the outcome of choosing an answer: a text, whether it ends the game, and a reward
 * amount. Instances are compared and hashed by id alone, so two objects with the same id but
 * different text or reward count as equal.
 */
using System.Collections.Generic;

namespace Models.model
{
    public class Consequence
    {
        private string idConsequence;
        private string cons_desc;
        private bool game_over;
        private int reward;


        public Consequence()
        {
        }
        public string IdConsequence { get => idConsequence; set => idConsequence = value; }
        public string Cons_desc { get => cons_desc; set => cons_desc = value; }
        public bool Game_over { get => game_over; set => game_over = value; }
        public int Reward { get => reward; set => reward = value; }

        public Consequence(string idConsequence, string cons_desc, bool game_over, int reward)
        {
            this.idConsequence = idConsequence;
            this.cons_desc = cons_desc;
            this.game_over = game_over;
            this.reward = reward;
        }
        /// <summary>
        /// Only idConsequence is compared, which keeps equality in step with GetHashCode, since
        /// that hashes the same single field.
        /// </summary>
        public override bool Equals(object obj)
        {
            Consequence consequence = obj as Consequence;
            return consequence != null &&
                   idConsequence == consequence.idConsequence;
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, leaving just the constant.
            return 731312449 + EqualityComparer<string>.Default.GetHashCode(idConsequence);
        }

        public override string ToString()
        {
            return "idConsequence: " + idConsequence +
                    ", cons_desc: " + cons_desc +
                    ", game_over: " + game_over +
                    ", reward: " + reward;
        }

    }
}
