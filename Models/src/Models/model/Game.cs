/*
 * Represents one game of a user: current location code, user code, name, happiness, character code
 * and a timestamp. The constructors build a bare object, one with only a name, a game to send to
 * the server, or a fully loaded one. Equality and hashing use the id, user code and name together.
 */
using System;
using System.Collections.Generic;

namespace Models.model
{
    public class Game
    {
        private int idGame;
        private string actual_loc;
        private string u_code;
        private string gname;
        private int ghappiness;
        private int char_code;
        private DateTimeOffset gdatetime;

        public Game()
        {
        }
        public Game(string gname)
        {
            this.gname = gname;
        }
        /// <summary>
        /// For a game not yet stored, happiness starts at 0. idGame and gdatetime keep their
        /// defaults, 0 and the default DateTimeOffset.
        /// </summary>
        public Game(string actual_loc, string u_code, string gname, int char_code)
        {
            this.actual_loc = actual_loc;
            this.u_code = u_code;
            this.gname = gname;
            this.ghappiness = 0;
            this.char_code = char_code;
        }
        public Game(int idGame, string actual_loc, string u_code, string gname, int ghappiness, DateTimeOffset gdatetime,int char_code)
        {
            this.idGame = idGame;
            this.actual_loc = actual_loc;
            this.u_code = u_code;
            this.gname = gname;
            this.char_code = char_code;
            this.ghappiness = ghappiness;
            this.gdatetime = gdatetime;
        }
        public int IdGame { get => idGame; set => idGame = value; }

        public string Actual_loc { get => actual_loc; set => actual_loc = value; }
        public string U_code { get => u_code; set => u_code = value; }
        public string Gname { get => gname; set => gname = value; }
        public int Ghappiness { get => ghappiness; set => ghappiness = value; }
        public DateTimeOffset Gdatetime { get => gdatetime; set => gdatetime = value; }
        public int Char_code { get => char_code; set => char_code = value; }

        /// <summary>
        /// Because a game built without an id has idGame 0, two such games with the same user code
        /// and name compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Game partida = obj as Game;
            return partida != null &&
                   idGame == partida.idGame &&
                   u_code == partida.u_code &&
                   gname == partida.gname;
        }

        public override int GetHashCode()
        {
            int hashCode = -301778013;
            hashCode = hashCode * -1521134295 + idGame.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(u_code);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(gname);
            return hashCode;
        }

        /// <summary>
        /// Labels are joined with little or no spacing, and char_code is not part of the text.
        /// </summary>
        public override string ToString()
        {
            return "idGame: " + idGame + 
                    "actual_loc: " + actual_loc + 
                    "u_code: " + u_code + 
                    " gname: " + gname + 
                    "ghappiness: " + ghappiness+ 
                    " gdatetime: " + gdatetime;
        }

    }
}
