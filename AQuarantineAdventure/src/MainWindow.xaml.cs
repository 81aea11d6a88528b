/*
 * Login screen. A guest account loaded from the model skips the server. Any other user is checked
 * against the login endpoint and, on success, fetched in full and set as the current user before
 * the start window opens. This window is hidden, not closed, when moving on, and closing it asks
 * for confirmation and then ends the whole process.
 */
using Models.model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace AQuarantineAdventure
{
    /// <summary>
    /// Lógica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private Model myModel;
        private User user;
        private User guest;
        private Register_Window rw;
        public MainWindow()
        {
            InitializeComponent();
            this.myModel = Model.getInstance();
            

        }
        /// <summary>
        /// Empty fields are rejected first. A match with the guest, as decided by User.Equals,
        /// skips authentication. Otherwise the server's ResultCode picks the branch: 0 for an
        /// unknown user, -1 for a wrong password, and anything else for success.
        /// </summary>
        private async void Btn_login_Click(object sender, RoutedEventArgs e)
        {
            guest = myModel.LoadGuest();
            String iduser = tb_user.Text;
            String pass = tb_password.Password;
            
            user = new User(iduser, pass);
            if (iduser == "" || pass == "")
            {
                MessageBox.Show("Hay campos vacíos!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);

            }
            else if (user.Equals(this.guest)) // Si es invitado no es necesaria la autenticación
            {
                Start_Window sw = new Start_Window();
                myModel.setCurrentUser(this.guest); // Es invitado, no se obtienen datos del usuario.
                // Fields are cleared before hiding, so a return to this window starts blank.
                CleanFields();
                sw.Show();
                this.Hide();
            }
            else if (iduser != "" && pass != "")
            { // Petición para login del usuario
                user = new User(iduser, pass);
                string URL_login = Properties.Settings.Default.URL_login;
                try
                {
                    ResponseResult result = await myModel.deserializeResult(URL_login, user);

                    if (result.ResultCode == 0) // El usuario no existe
                    { // Si se accede al apartado general para comprobar si existe o no
                        MessageBox.Show("Error ! El usuario no existe!", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                        CleanFields();
                    }
                    else if (result.ResultCode == -1) // La contraseña es incorrecta
                    {
                        MessageBox.Show("Error ! La contraseña es incorrecta!", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                CleanFields();
            }

            else { // El usuario existe
                // Petición para obtener los datos del usuario
                string URL_findUser = Properties.Settings.Default.URL_findUser + iduser;
                // The second request's ResultCode is not checked; its Data is converted straight
                // into the user that the start window will read from the model.
                ResponseResult uResult = await myModel.getPetition(URL_findUser);
                User uActual = myModel.convertDataToUser(uResult.Data);
                
                Start_Window sw = new Start_Window();
                myModel.setCurrentUser(uActual);
                CleanFields();
                sw.Show();
                this.Hide();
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
    }
        /// <summary>
        /// This window is hidden rather than closed, so it can be shown again later.
        /// </summary>
        private void Register_click(object sender, MouseButtonEventArgs e)
        {
            rw = new Register_Window();
            rw.Show();
            this.Hide();
        }

        public void CleanFields()
        {
            tb_user.Text = "";
            tb_password.Password = "";
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MessageBoxResult mbx = MessageBox.Show("Seguro que quieres cerrar el juego?", "Salir", MessageBoxButton.YesNo, MessageBoxImage.Information);
            if (mbx == MessageBoxResult.Yes)
            {
                // Exits the process with code 0, which also ends the windows that were only hidden
                // rather than closed.
                Environment.Exit(0);
            }
            else
            {
                e.Cancel = true;
            }
        }
    }
}
