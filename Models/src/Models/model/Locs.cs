/*
 * Pairs a location id with its display name and is filled by setters, its constructor or JSON
 * deserialization. It has no Equals override, so comparisons are by reference.
 */
namespace Models.model
{
    public class Locs
    {
        private string idLoc;
        private string nameLoc;

        public string IdLoc { get => idLoc; set => idLoc = value; }
        public string NameLoc { get => nameLoc; set => nameLoc = value; }

        public Locs()
        {
        }

        public Locs(string idLoc, string nameLoc)
        {
            this.idLoc = idLoc;
            this.nameLoc = nameLoc;
        }

        public override string ToString()
        {
            return "idLoc: " + idLoc + " nameLoc: " + nameLoc;
        }
    } 
}
