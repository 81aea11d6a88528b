/*
 * Acts as the signed-in user's home screen: it shows the user's name, coins and best happiness
 * score, and leads to character selection, back to the login window, or to account deletion. The
 * user info is filled when its label loads, which also stores currentUser for the delete handler.
 * Closing the window runs Window_Closing, which asks whether to log out and then either opens a
 * MainWindow or keeps this window. Going to character selection or finishing a deletion only
 * collapses the window, so no prompt appears.
 */
using Models.model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace AQuarantineAdventure
{
    /// <summary>
    /// Lógica de interacción para Start_Window.xaml
    /// </summary>
    public partial class Start_Window : Window
    {

        /// <summary>
        /// Copy of the current user's id and password, posted as the body of the delete request.
        /// </summary>
        User uTemp;
        /// <summary>
        /// Set only by initUserInfo; until then it is null and the delete handler would fail on it.
        /// </summary>
        User currentUser;
        Max_score score;
        Model myModel;
        MainWindow mw;
        CharSelect cs;

        public Start_Window()
        {
            InitializeComponent();
            myModel = Model.getInstance();
        }

        /// <summary>
        /// This runs when the user label loads. initMaxScore shows the best score once the server
        /// has answered.
        /// </summary>
        public void initUserInfo(object sender, RoutedEventArgs e)
        {
            try
            {
                currentUser = myModel.getCurrentUser();
                // For IdUser "player1" with 5 coins the labels read "Bienvenid@  player1!" and
                // "Monedas: 5"; a null current user throws here and is only logged, and the labels
                // stay as they were.
                lb_currentUserId.Content = "Bienvenid@  " + currentUser.IdUser + "!";
                lb_currentCoin.Content = "Monedas: " + currentUser.Coins.ToString();
                // Not awaited, so the score label fills in after this handler returns.
                initMaxScore(currentUser);
            }
            catch(NullReferenceException nre)
            {
                Console.WriteLine("error: " + nre.StackTrace);
            }
            
        } 

        private void btn_start_Click(object sender, RoutedEventArgs e)
        {
            //Go to next window
            cs = new CharSelect();
            cs.Visibility = Visibility.Visible;
            // Collapsing rather than closing skips Window_Closing and its logout prompt, and this
            // window stays alive behind CharSelect.
            this.Visibility = Visibility.Collapsed;
        }

        private void btn_back_Click(object sender, RoutedEventArgs e)
        {
            //Volvemos a mainWindow
            mw = new MainWindow();

            // Close raises Window_Closing, so the logout confirmation appears here too. Yes puts a
            // new MainWindow in mw and shows it; No cancels the close and this window stays open.
            this.Close();
            // After a completed close IsVisible is false, so Show runs again on the MainWindow
            // that Window_Closing already opened; after a cancelled close nothing more is shown.
            if (!this.IsVisible) mw.Show();

        }

        private async void initMaxScore(User current)
        {
            score = new Max_score();
            try
            {
                // The user id is appended directly to the settings URL, with no separator or
                // encoding added here.
                string URL_maxscore = Properties.Settings.Default.URL_maxscore + current.IdUser;
                Console.WriteLine(URL_maxscore);
                ResponseResult uResult = await myModel.getPetition(URL_maxscore);
                // Code 0 records and shows a score of 0; every other code, negative ones included,
                // is converted from Data.
                if (uResult.ResultCode == 0)
                {
                    score.Max_happiness = 0;
                    myModel.setMaxScore(score);
                }
                else
                {
                    score = myModel.convertDataToMaxScore(uResult.Data);
                    myModel.setMaxScore(score);
                }
                // On a connection or JSON error this line is skipped, so the label keeps its
                // designed text and the model's max score is not set.
                lb_currentHappy.Content = "Record Felicidad: " + score.Max_happiness.ToString();
            }
            catch (System.Net.WebException ex)
            {
                //error de conexión
                Console.WriteLine("error " + ex.Message);
            }
            catch (Newtonsoft.Json.JsonReaderException jre)
            { //Error puramente de logica
                Console.WriteLine("error " + jre.Message);
            }
        }

        private async void btn_delete_Click(object sender, RoutedEventArgs e)
        {
            myModel = Model.getInstance();

            // The exact, case-sensitive id "guest" can never be deleted from here; any other id
            // reaches the confirmation.
            if (currentUser.IdUser != "guest")
            {
                MessageBoxResult MBresult;
                MBresult = MessageBox.Show("Seguro que quieres eliminar tu cuenta?",
                                           "Atención!",
                                           MessageBoxButton.YesNo,
                                           MessageBoxImage.Question
                    );

                if (MBresult == MessageBoxResult.Yes)
                {
                    mw = new MainWindow();
                    uTemp = new User(currentUser.IdUser, currentUser.Password);
                    string URL_delete = Properties.Settings.Default.URL_delete;
                    try
                    {
                        // Codes 0 and -1 only show a message and clear the fields of the unshown
                        // mw, so this window stays open.
                        ResponseResult result = await myModel.deserializeResult(URL_delete, uTemp);
                        if (result.ResultCode == 0)
                        {
                            MessageBox.Show("Error ! Algo sucedió durante el proceso."
                                  , "Error!"
                                  , MessageBoxButton.OK
                                  , MessageBoxImage.Error
                                 );
                            mw.CleanFields();
                        }
                        else if (result.ResultCode == -1)
                        {
                            MessageBox.Show("Error ! El usuario no existe!"
                                    , "Error!"
                                    , MessageBoxButton.OK
                                    , MessageBoxImage.Error
                                 );
                            mw.CleanFields();
                        }
                        else if (result.ResultCode == 1)
                        {
                            MessageBox.Show("Usuario eliminado correctamente..."
                                  , "Info"
                                  , MessageBoxButton.OK
                                  , MessageBoxImage.Information
                                 );
                            // Collapsing instead of closing avoids the logout prompt while the
                            // login window takes over.
                            mw.Visibility = Visibility.Visible;
                            this.Visibility = Visibility.Collapsed;
                        }
                    }
                    catch (System.Net.WebException ex)
                    {
                        //error de conexión
                        Console.WriteLine("error " + ex.Message);
                        MessageBox.Show("Error ! Error con la conexión.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    catch (Newtonsoft.Json.JsonReaderException jre)
                    { //Error puramente de logica
                        Console.WriteLine("error " + jre.Message);
                        MessageBox.Show("Error ! Algo sucedió durante el proceso.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else if (MBresult == MessageBoxResult.No)
                {
                    //Do nothing
                }
            }
            else
            {
                MessageBox.Show("No puedes eliminar a guest!"
                    , "Error"
                    , MessageBoxButton.OK
                    , MessageBoxImage.Error
                    );
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Also runs for the title-bar close button and for the Close call in btn_back_Click.
            MessageBoxResult result = MessageBox.Show("Seguro que quieres cerrar sesión?",
                                      "Salir",
                                      MessageBoxButton.YesNo,
                                      MessageBoxImage.Information);
            if (result == MessageBoxResult.Yes)
            {
                // Every Yes opens a fresh MainWindow, separate from any instance stored in mw
                // before.
                mw = new MainWindow();
                mw.Show();
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }


        }

    }
}
