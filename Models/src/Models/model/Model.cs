/*
 * Keeps the client's session state in one shared Model and turns server replies into typed
 * objects. Each request method passes a URL (and, for POSTs, a model object) to MysqlDAO, then
 * parses the returned text into a ResponseResult. Callers take its Data and pass it to the
 * matching convertDataTo method. That method turns Data back into text, deserializes it into the
 * target type and stores the result in the field its getter reads, except for events, which go to
 * a separate field. The set and get pairs hold the current user, score, character, game,
 * locations, event, answers, chosen answer and consequence.
 */
using Models.persistence;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Models.model
{
    public class Model
    {
        /// <summary>
        /// Created lazily by getInstance; every Model, however constructed, uses the one MysqlDAO
        /// returned by MysqlDAO.getInstance.
        /// </summary>
        private static Model instanceModel;

        private User currentUser;
        private Max_score maxScore;
        private Rolechar rolechar;
        private Game aGame;
        private List<Locs> locs = new List<Locs>();
        private Locs loc;
        private Event eve;
        private List<Answer_option> answers = new List<Answer_option>();
        private Answer_option answer;
        private Consequence conseq;

        /// <summary>
        /// Filled only by convertDataToEvent. getCurrentEvent reads eve instead, so a converted
        /// event must be passed to setCurrentEvent before it becomes current.
        /// </summary>
        private Event evento;

        private MysqlDAO dao;

        public static Model getInstance()
        {

            if (instanceModel == null)
            {
                instanceModel = new Model();
            }
            return instanceModel;
        }
        public Model()
        {
            dao = MysqlDAO.getInstance();
        }
        public async Task<ResponseResult> getPetition(String Url)
        {
            string getResponse = await dao.GetHttp(Url);
            // The body must be JSON whose fields fit ResponseResult's constructor parameters, data
            // and resultCode; Newtonsoft matches them by name without regard to case.
            ResponseResult result = JsonConvert.DeserializeObject<ResponseResult>(getResponse);

            return result;
        }
        public async Task<ResponseResult> deserializeResult(String Url, User u)
        {
            // postHttpUser sends only the id and password. The reply's Data, when present, is what
            // convertDataToUser expects.
            string getResponse = await dao.postHttpUser(Url, u);
            ResponseResult result = JsonConvert.DeserializeObject<ResponseResult>(getResponse);

            return result;
        }

        public async Task<ResponseResult> deserializeActualizeUserResult(String Url, User u)
        {
            string getResponse = await dao.postHttpActualizeUser(Url, u);
            ResponseResult result = JsonConvert.DeserializeObject<ResponseResult>(getResponse);

            return result;
        }

        //Convertir los datos recibidos a usuario
        public User convertDataToUser(object data)
        {
            try
            {
                // When Data holds a parsed JSON object, ToString turns it back into JSON text for
                // a second, typed deserialization. The parsed user also replaces the current user,
                // so getCurrentUser returns it afterwards.
                currentUser = JsonConvert.DeserializeObject<User>(data.ToString());
                Console.WriteLine("idUser: " + currentUser.IdUser + " coins: " + currentUser.Coins);
            }
            catch (System.IO.IOException ex)
            {
                // Only an IOException is caught here. Its message is printed and the method
                // returns whatever currentUser held before.
                Console.WriteLine(ex.Message);
            }
            return currentUser;
        }
        //Deserialiar la puntuacion maxima de happiness
        public async Task<ResponseResult> deserializeResultScore(String Url, Max_score ms)
        {
            string getResponse = await dao.postHttpScore(Url, ms);
            ResponseResult result = JsonConvert.DeserializeObject<ResponseResult>(getResponse);

            return result;
        }

        //covertir los datos de JSON del server en objeto maxScore
        public Max_score convertDataToMaxScore(object data)
        {
            try
            {
                // Replaces the stored max score, so getMaxScore returns this value afterwards.
                maxScore = JsonConvert.DeserializeObject<Max_score>(data.ToString());
                Console.WriteLine(maxScore.ToString());

            }
            catch (System.IO.IOException ex)
            {
                Console.WriteLine(ex.Message);
            }
            return maxScore;
        }

        //Convertir los datos de JSON del server en objeto rolechar
        public Rolechar convertDataToRolechar(Object data)
        {
            try { 
            // Overwrites the stored character that getRolechar returns.
            rolechar = JsonConvert.DeserializeObject<Rolechar>(data.ToString());
            }catch(System.IO.IOException ex)
            {
                Console.WriteLine(ex.Message);
            }
            return rolechar;
        }
        public List<Locs> convertDataToLocs(object data)
        {
            try
            {
                // The payload must be a JSON array. It replaces the whole location list read by
                // getLocs, and an empty array gives an empty list.
                locs = JsonConvert.DeserializeObject<List<Locs>>(data.ToString());
            }
            catch (System.IO.IOException ex)
            {
                Console.WriteLine(ex.Message);
            }

            return locs;
        }
        //Deserialiar la posible partida
        public async Task<ResponseResult> deserializeResultGame(String Url, Game game)
        {
            string getResponse = await dao.postHttpGame(Url, game);
            ResponseResult result = JsonConvert.DeserializeObject<ResponseResult>(getResponse);

            return result;
        }
        //covertir los datos de JSON del server en objeto Event
        public Event convertDataToEvent(Object data)
        {
            try
            {
                evento = JsonConvert.DeserializeObject<Event>(data.ToString());

            }
            catch (System.IO.IOException ex)
            {
                Console.WriteLine(ex.Message);
            }
            return evento;
        }

        //convertir los datos en opciones de respuesta para el evento
        public List<Answer_option> convertDataToAnswerOptions(object data)
        {
            try
            {
                // Replaces the list returned by getAnswers. The single chosen answer held by
                // setAnswer is left as it was.
                answers = JsonConvert.DeserializeObject<List<Answer_option>>(data.ToString());
            }
            catch (System.IO.IOException ex)
            {
                Console.WriteLine(ex.Message);
            }

            return answers;
        }



        public Consequence convertDataToConsequence(Object data)
        {
            try
            {
                // Replaces the consequence that getConsequence returns.
                conseq = JsonConvert.DeserializeObject<Consequence>(data.ToString());

            }
            catch (System.IO.IOException ex)
            {
                Console.WriteLine(ex.Message);
            }
            return conseq;
        }


        public User LoadGuest()
        {
            // Builds a new guest account on each call, with id and password guest and 0 coins. It
            // does not make that account the current user.
            User guest = new User("guest", "guest");
            return guest;
        }

        public void setCurrentUser(User mwUser)
        {
            this.currentUser = mwUser;
        }

        public User getCurrentUser()
        {
            return currentUser;
        }

        public void setMaxScore(Max_score score)
        {
            this.maxScore = score;
        }
        public Max_score getMaxScore()
        {
            return maxScore;
        }

        public void setRolechar(Rolechar role)
        {
            this.rolechar = role;
        }
        public Rolechar getRolechar()
        {
            return rolechar;
        }

        public void setGame(Game game)
        {
            this.aGame = game;
        }
        public Game getGame()
        {
            return aGame;
        }

        public void setLocs(List<Locs> locs)
        {
            this.locs = locs;
        }
        public List<Locs> getLocs()
        {
            return locs;
        }

        public void setCurrentLoc(Locs loc)
        {
            this.loc = loc;
        }

        public Locs getCurrentLoc()
        {
            return loc;
        }
        public void setCurrentEvent(Event eve)
        {
            this.eve = eve;
        }

        public Event getCurrentEvent()
        {
            return eve;
        }

        public void setAnswers(List<Answer_option> answers)
        {
            this.answers = answers;
        }
        public List<Answer_option> getAnswers()
        {
            return answers;
        }

        public void setAnswer(Answer_option answer)
        {
            this.answer = answer;
        }

        public Answer_option getAnswer()
        {
            return answer;
        }

        public void setConsequence(Consequence consequence)
        {
            this.conseq = consequence;
        }

        public Consequence getConsequence()
        {
            return conseq;
        }
    }
}
