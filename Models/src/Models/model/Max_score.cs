/*
 * Records a user's highest happiness score. Equality needs both the user code and the score to
 * match, so the same user with scores 10 and 12 gives unequal objects. GetHashCode mixes the same
 * two fields so that it stays consistent with Equals.
 */
using System.Collections.Generic;

namespace Models.model
{
    public class Max_score
    {
        private string user_code;
        private int max_happiness;
        

        public string User_code { get => user_code; set => user_code = value; }
        public int Max_happiness { get => max_happiness; set => max_happiness = value; }

        public Max_score()
        {
        }

        public Max_score(string user_code, int max_happiness)
        {
            this.user_code = user_code;
            this.max_happiness = max_happiness;
        }

        public override bool Equals(object obj)
        {
            Max_score max = obj as Max_score;
            return max != null &&
                   user_code == max.user_code &&
                   max_happiness == max.max_happiness;
        }

        public override string ToString()
        {
            return "user_code: " + user_code + " Max_score: " + max_happiness;

        }

        public override int GetHashCode()
        {
            // The score is folded in after the user code hash. An int's hash is its own value, and
            // the arithmetic wraps on overflow.
            int hashCode = -1488815291;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(user_code);
            hashCode = hashCode * -1521134295 + max_happiness.GetHashCode();
            return hashCode;
        }
    }
}
