/*
 * Carries one event's id, location code, an integer named ev_random and its text. There is no
 * Equals override, so two Event objects are equal only when they are the same reference.
 */
namespace Models.model
{
    public class Event
    {
        private string idEvent;
        private string loc_code;
        private int ev_random;
        private string event_text;


        public Event()
        {
        }
        public string IdEvent { get => idEvent; set => idEvent = value; }
        public string Loc_code { get => loc_code; set => loc_code = value; }
        public int Ev_random { get => ev_random; set => ev_random = value; }
        public string Event_text { get => event_text; set => event_text = value; }

        public Event(string idEvent, string loc_code, int ev_random, string event_text)
        {
            this.idEvent = idEvent;
            this.loc_code = loc_code;
            this.ev_random = ev_random;
            this.event_text = event_text;
        }
        /// <summary>
        /// Each field is preceded by a space and its label, so the result starts with a space.
        /// </summary>
        public override string ToString()
        {
            return " idEvent: " + idEvent +
                    " loc_code: " + loc_code +
                    " ev_random: " + ev_random +
                    " event_text: " + event_text;
        }


    }
}
