/*
 * Holds one answer choice offered for an event, as a plain data object filled by its setters, its
 * five-argument constructor or JSON deserialization. Identity is the pair of option id and event
 * code: Equals and GetHashCode use the same two fields, and the other three values are only
 * carried along.
 */
using System.Collections.Generic;

namespace Models.model
{
    public class Answer_option
    {
        private string idOption;
        private string event_code;
        private int object_id;
        private string option_text;
        private string consequence_code;

        public Answer_option()
        {
        }
        public string IdOption { get => idOption; set => idOption = value; }
        public string Event_code { get => event_code; set => event_code = value; }
        public int Object_id { get => object_id; set => object_id = value; }
        public string Option_text { get => option_text; set => option_text = value; }
        public string Consequence_code { get => consequence_code; set => consequence_code = value; }

        public Answer_option(string idOption, string event_code, int object_id, string option_text, string consequence_code)
        {
            this.idOption = idOption;
            this.event_code = event_code;
            this.object_id = object_id;
            this.option_text = option_text;
            this.consequence_code = consequence_code;
        }

        /// <summary>
        /// Two options are equal only if both the id and the event code match. For example, id "1"
        /// under event "A" differs from id "1" under event "B". A null or non-Answer_option
        /// argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Answer_option anOption = obj as Answer_option;
            return anOption != null &&
                   idOption == anOption.idOption &&
                   event_code == anOption.event_code;
        }

        public override int GetHashCode()
        {
            // Folds both string hashes together with a constant multiplier. The multiplication
            // wraps on overflow in the default unchecked context, and a null string hashes to 0.
            int hashCode = 1991354646;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(idOption);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(event_code);
            return hashCode;
        }

        public override string ToString()
        {
            return "idOption=" + idOption +
                    ", event_code=" + event_code +
                    ", object_id=" + object_id +
                    ", option_text=" + option_text +
                    ", consequence_code=" + consequence_code;
        }

    }
}
