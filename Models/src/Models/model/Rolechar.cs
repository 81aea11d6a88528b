/*
 * Holds a character's id, name and two texts labelled ini and fin. With only a parameterless
 * constructor, it is filled through its setters, as Model's JSON deserialization does.
 */
namespace Models.model
{
    public class Rolechar
    {
        private int idChar;
        private string nameChar;
        private string txtIni;
        private string txtFin;
    

        public int IdChar { get => idChar; set => idChar = value; }
        public string NameChar { get => nameChar; set => nameChar = value; }
        public string TxtIni { get => txtIni; set => txtIni = value; }
        public string TxtFin { get => txtFin; set => txtFin = value; }

        public Rolechar()
        {
        }
        public override string ToString()
        {
            return "idChar: " + idChar +
                    " nameChar: " + nameChar +
                    " txtIni: " + txtIni +

                    "  txtFin: " + TxtFin;
        }



    }
}
