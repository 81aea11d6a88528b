/*
 * Sends HTTP requests for the model layer and returns each response body as a raw string for Model
 * to parse. A single lazily created instance is handed out by getInstance. The GET method reads
 * the URL's response directly; each POST method builds a JSON body by hand from one model object,
 * writes it, then reads the reply. HTTP error statuses surface as exceptions from GetResponse
 * rather than as return values.
 */
using Models.model;
using Newtonsoft.Json;
using System.IO;
using System.Net;
using System.Threading.Tasks;


namespace Models.persistence
{
    public class MysqlDAO
    {
        private static MysqlDAO instanceDAO;

        public static MysqlDAO getInstance()
        {

            if(instanceDAO == null)
            {
                instanceDAO = new MysqlDAO();

            }
            return instanceDAO;
        }

        public async Task<string> GetHttp(string url)
        {
            
            // GetResponse blocks until the server answers; only reading the body is awaited.
            WebRequest oRequest = WebRequest.Create(url);
            WebResponse oResponse = oRequest.GetResponse();

            // Disposing the reader closes the response stream, which frees the connection.
            using (StreamReader sr = new StreamReader(oResponse.GetResponseStream()))
            {
                return await sr.ReadToEndAsync();
            }
            
        }

        public async Task<string> postHttpUser(string url, User user)
        {
            string response = "";
          
            WebRequest wr = WebRequest.Create(url);
            wr.Method = "POST";
            wr.ContentType = "application/json;charset=UTF-8";

            using (StreamWriter sw = new StreamWriter(wr.GetRequestStream()))
            {
                // JsonConvert.ToString quotes and escapes each string, so an id of guest becomes
                // "guest" and a null value becomes null. Coins are not sent.
                string json = "{\"idUser\": " + JsonConvert.ToString(user.IdUser) + ", " +"\"password\": " + JsonConvert.ToString(user.Password) + "}";

                sw.Write(json);
                sw.Flush();
                sw.Close();
            }
            // The body must be fully written and its stream closed before GetResponse sends the
            // request, which is why the using block ends first.
            WebResponse wresponse = wr.GetResponse();
           
            using (StreamReader sr = new StreamReader(wresponse.GetResponseStream()))
            {
                response = await sr.ReadToEndAsync();
            }
        
            return response;
        }


        public async Task<string> postHttpActualizeUser(string url, User user)
        {
            string response = "";

            WebRequest wr = WebRequest.Create(url);
            wr.Method = "POST";
            wr.ContentType = "application/json;charset=UTF-8";

            using (StreamWriter sw = new StreamWriter(wr.GetRequestStream()))
            {
                // Coins are sent as a JSON string rather than a number, so 5 coins gives "coins":
                // "5". The id and password are escaped as in postHttpUser.
                string json = "{\"idUser\": " + JsonConvert.ToString(user.IdUser) + ", " + "\"password\": " + JsonConvert.ToString(user.Password) + ", " +"\"coins\": \""+ user.Coins.ToString()+ "\"}";

                sw.Write(json);
                sw.Flush();
                sw.Close();
            }
            WebResponse wresponse = wr.GetResponse();

            using (StreamReader sr = new StreamReader(wresponse.GetResponseStream()))
            {
                response = await sr.ReadToEndAsync();
            }

            return response;
        }


        public async Task<string> postHttpScore(string url, Max_score score)
        {
            string response = "";

            WebRequest wr = WebRequest.Create(url);
            wr.Method = "POST";
            wr.ContentType = "application/json;charset=UTF-8";

            using (StreamWriter sw = new StreamWriter(wr.GetRequestStream()))
            {
                // The score goes out as a quoted string, so 12 becomes "max_happiness": "12".
                string json = "{\"user_code\": " + JsonConvert.ToString(score.User_code) + ", " +"\"max_happiness\": \"" + score.Max_happiness.ToString() + "\"}";

                sw.Write(json);
                sw.Flush();
                sw.Close();
            }
            WebResponse wresponse = wr.GetResponse();

            using (StreamReader sr = new StreamReader(wresponse.GetResponseStream()))
            {
                response = await sr.ReadToEndAsync();
            }

            return response;
        }


        public async Task<string> postHttpGame(string url, Game newgame)
        {
            string response ="";
            WebRequest wr = WebRequest.Create(url);
            wr.Method = "POST";
            wr.ContentType = "application/json;charset=UTF-8";

            using (StreamWriter sw = new StreamWriter(wr.GetRequestStream()))
            {
                // Only location, user code, name and character code are sent; idGame, happiness
                // and the timestamp stay out of the body. char_code is quoted like the other
                // numeric fields.
                string json = "{\"actual_loc\": " + JsonConvert.ToString(newgame.Actual_loc) + ", " 
                            + "\"u_code\": " + JsonConvert.ToString(newgame.U_code) + ", " 
                            + "\"gname\": " + JsonConvert.ToString(newgame.Gname) + ", " 
                            + "\"char_code\": \""+ newgame.Char_code.ToString()+"\"}";

                sw.Write(json);
                sw.Flush();
                sw.Close();
            }
            WebResponse wresponse = wr.GetResponse();

            using (StreamReader sr = new StreamReader(wresponse.GetResponseStream()))
            {
                response = await sr.ReadToEndAsync();
            }

            return response;

        }

    }
}
