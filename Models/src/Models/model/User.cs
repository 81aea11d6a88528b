/*
 * Represents a player account: id, password and coin count. The two-argument constructor starts
 * coins at 0. Equality needs both id and password to match, while coins are ignored.
 */
using System;
using System.Collections.Generic;

namespace Models.model
{
    public class User
    {
        private string idUser;
        private string password;
        private int coins;

        public User()
        {
           
        }
        public User(string idUser, string password)
        {
            this.idUser = idUser;
            this.password = password;
            this.coins = 0;
        }

        public string IdUser { get => idUser; set => idUser = value; }
        public string Password { get => password; set => password = value; }
        public int Coins { get => coins; set => coins = value; }

        public override bool Equals(Object obj)
        {
            User user = obj as User;
            return user != null &&
                   this.idUser == user.idUser &&
                   this.password == user.password;
        }

        /// <summary>
        /// Only idUser is hashed. This stays consistent with Equals because equal users always
        /// share an id, though users who differ only by password share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -49298373;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(idUser);
            return hashCode;
        }

        public override string ToString()
        {

            return "idUser: " + idUser + " password: " + password + " coins: " + coins;
        }



    }
}
