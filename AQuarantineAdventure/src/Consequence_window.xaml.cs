/*
 * Shows the outcome of the answer the player picked and keeps the game's happiness total and
 * rewards in step. On construction it reads the current location from the shared Model. At LOC_006
 * it shows the final text, turns total happiness into coins and sends the updated user to the
 * server. Elsewhere it fetches the consequence for the chosen answer, checks for game over and
 * adds the reward to the game's happiness. The OK button then compares the total with the stored
 * max score and sends a new record when it is higher, while the end button restarts from the start
 * window.
 */
using Models.model;
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace AQuarantineAdventure
{
    /// <summary>
    /// Lógica de interacción para Consequence_Window.xaml
    /// </summary>
    public partial class Consequence_Window : Window
    {
        private Model myModel;
        private Consequence cons;
        /// <summary>
        /// Last total written by sumReward.
        /// </summary>
        private int cont_happy;
        private Start_Window start;
        private Consequence_Window cw;
        private Map_Window mapw;
        public Consequence_Window()
        {
            InitializeComponent();
            this.myModel = Model.getInstance();
            chekisTheEnd();
        }
        /// <summary>
        /// Needs the model to already hold the current location and, away from the end, the answer
        /// stored by the event window.
        /// </summary>
        private void chekisTheEnd()
        // Comprueba si es la última localización o no
        {
            Locs loc = myModel.getCurrentLoc();
            if (loc.IdLoc.Equals("LOC_006"))
            {
                this.img_end.Visibility = Visibility.Visible;
                Rolechar rc = myModel.getRolechar();
                this.tb_cons.Text = rc.TxtFin.ToString();
                Game juego = myModel.getGame();
                this.lb_totalhappy.Content = "Felicidad total " + juego.Ghappiness.ToString();
                // reward 
                int happiness = juego.Ghappiness;
                User usuario = myModel.getCurrentUser();
                // Integer division drops the remainder: 450 happiness gives 4 coins, and anything
                // below 100 gives 0.
                int aux = happiness / 100;
                usuario.Coins = usuario.Coins + aux;
                this.lb_happy.Content = "Monedas conseguidas: " + aux.ToString();
                // This call is not awaited, so the window shows the coin count before the server
                // confirms the update.
                actualizeUser(usuario); // actualización del usuario
            }
            else
            {
                getConsecuencesPetition();
            }
        }

        /// <summary>
        /// ResultCode 1 stores the consequence, then runs checkGameOver before initTexts. Code 0
        /// shows an error dialog and leaves the texts empty, and other codes show nothing.
        /// </summary>
        private async void getConsecuencesPetition()
        {
            Answer_option ans = myModel.getAnswer();
            try
            {
                string URL_consequence = Properties.Settings.Default.URL_consequence + ans.Consequence_code;
                System.Console.WriteLine(URL_consequence);
                ResponseResult uResult = await myModel.getPetition(URL_consequence);
                if (uResult.ResultCode == 1) // Ok, datos dentro de uResult.Data, serializados
                {
                    cons = myModel.convertDataToConsequence(uResult.Data);
                    myModel.setConsequence(cons);
                    checkGameOver(cons);
                    // This runs even after a game over, so the reward is still added to the game
                    // total; the labels hidden by checkGameOver just keep it from showing.
                    initTexts();

                }

                else if (uResult.ResultCode == 0)
                {
                    MessageBox.Show("Error ! Algo sucedió durante el proceso.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);

                }
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show("Error ! Error con la conexión.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                MessageBox.Show("Error ! Algo sucedió durante el proceso.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);

            }
        }
        private void checkGameOver(Consequence conse)
        {
            if (conse.Game_over == true)
            {
                this.tb_cons.Text = conse.Cons_desc;
                this.img_gameover.Visibility = Visibility.Visible;
                this.btn_end.Visibility = Visibility.Visible;
                this.lb_happy.Visibility = Visibility.Hidden;
                this.lb_totalhappy.Visibility = Visibility.Hidden;
                this.btn_ok.Visibility = Visibility.Hidden;
            }
        }
        private void initTexts()
        {
            // The label shows the reward followed by a literal +100, which matches the fixed 100
            // added in sumReward.
            this.lb_happy.Content = "Felicidad: " + cons.Reward.ToString() + "+100";
            this.tb_cons.Text = cons.Cons_desc;
            sumReward();
        }
        private void sumReward()
        {
            Game juego = myModel.getGame();
            // Each consequence adds its reward plus 100: a total of 200 and a reward of 30 give
            // 330, and a negative reward lowers the gain.
            cont_happy = juego.Ghappiness + cons.Reward + 100;
            juego.Ghappiness = cont_happy;
            this.lb_totalhappy.Content = "Felicidad total: " + juego.Ghappiness.ToString();
        }

        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            Locs loc = myModel.getCurrentLoc();
            if (loc.IdLoc.Equals("LOC_006"))
            { // si es el final
                Game juego = myModel.getGame();
                Max_score ms = myModel.getMaxScore();
                // A record is sent only when the total is strictly greater, so tying the stored
                // max changes nothing.
                if (ms.Max_happiness < juego.Ghappiness) // If the actual score is > max score
                {
                    actualizeMaxScore();
                }
                start = new Start_Window();
                start.Visibility = Visibility.Visible;
            }
            // Outside the end location no new window is opened; this one is only hidden.
            this.Visibility = Visibility.Hidden;

        }
        /// <summary>
        /// Codes 0 and -1 report a failure in a dialog. Code 1 means the server accepted the new
        /// coin count and needs no message.
        /// </summary>
        private async void actualizeUser(User actuser)
        {
            string URL_actualizeUser = Properties.Settings.Default.URL_actualizeuser;
            System.Console.WriteLine(URL_actualizeUser);
            try
            {
                ResponseResult result = await myModel.deserializeActualizeUserResult(URL_actualizeUser, actuser);
                if (result.ResultCode == 0)
                {
                    MessageBox.Show("Uoops! Ocurrió un error durante el proceso", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (result.ResultCode == -1)
                {
                    MessageBox.Show("Vaya! Parece que el usuario no existe", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (result.ResultCode == 1)
                {
                    // si va correctamente se actualiza en la base de datos
                }
            }
            catch (System.Net.WebException ex)
            {
                System.Console.WriteLine("error " + ex.Message);
                MessageBox.Show("Error ! Error con la conexión.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Newtonsoft.Json.JsonReaderException jre)
            {
                System.Console.WriteLine("error " + jre.Message);
                MessageBox.Show("Error ! Algo sucedió durante el proceso.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Builds a Max_score from the current user's id and the game's happiness. Code 1 means an
        /// existing record was updated and code 2 that a first record was added. Connection and
        /// JSON errors are only logged to the console, with no dialog.
        /// </summary>
        private async void actualizeMaxScore()
        {
            User user = myModel.getCurrentUser();
            Game game = myModel.getGame();
            String iduser = user.IdUser;
            int newscore = game.Ghappiness;

            Max_score maxscore = new Max_score(iduser, newscore);

            string URL_actualizescore = Properties.Settings.Default.URL_setScore;
            System.Console.WriteLine(URL_actualizescore);
            try
            {
                ResponseResult result = await myModel.deserializeResultScore(URL_actualizescore, maxscore);
                if (result.ResultCode == 1) // Actualizada
                {
                    MessageBox.Show("Se ha actualizado la puntuacion maxima!", "Record", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (result.ResultCode == 2) // Nuevo Record
                {
                    MessageBox.Show("Record máximo añadido!", "Record", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (result.ResultCode == 0)
                {
                    MessageBox.Show("Error con la conexión", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (System.Net.WebException ex)
            {
                System.Console.WriteLine("error " + ex.Message);
            }
            catch (Newtonsoft.Json.JsonReaderException jre)
            {
                System.Console.WriteLine("error " + jre.Message);

            }


        }

        /// <summary>
        /// Unlike the other exits, this one closes the window instead of hiding it.
        /// </summary>
        private void Button_end_Click(object sender, RoutedEventArgs e)
        {
            this.start = new Start_Window();
            this.start.Show();
            this.Close();
        }
    }
}
