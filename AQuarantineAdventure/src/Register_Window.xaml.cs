/*
 * Registers a new account. The accept handler checks that both fields are filled, posts a User
 * built from them to the register URL through the shared model and reacts to the ResultCode. A
 * MainWindow created with this window is shown when registration succeeds or the user cancels, and
 * this window then closes.
 */
using Newtonsoft.Json;
using Models.model;
using System;
using System.Net;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace AQuarantineAdventure
{
    /// <summary>
    /// Lógica de interacción para Register_Window.xaml
    /// </summary>
    public partial class Register_Window : Window
    {
        Model myModel;
        /// <summary>
        /// Created together with this window and kept hidden; failures clear its fields, while
        /// success and cancel show it.
        /// </summary>
        MainWindow mw = new MainWindow();

        public Register_Window()
        {
            InitializeComponent();
        }

        private async void btn_accept_Click(object sender, RoutedEventArgs e)
        { 
            //Parte de conexión a la BBDD
            myModel = Model.getInstance();

            //Si todo está completo (IdUsers y Pass) Hacemos la llamada a post!
            string newIduser = tb_user.Text;
            string newPass = tb_pass.Password;
            // Only empty strings are rejected, so a name or password made only of spaces passes
            // and is sent.
            if (newIduser == "" || newPass == "")
            {
                MessageBox.Show("Faltan campos por rellenar!"
                                  , "Error"
                                  , MessageBoxButton.OK
                                  , MessageBoxImage.Error
                                 );
            }
            else if (newIduser != "" && newPass != "")
            {
                User newUser = new User(newIduser, newPass);

                string URL_register = Properties.Settings.Default.URL_register;
                Console.WriteLine(URL_register);
                try
                {
                    // Codes 0 and -1 leave this window open for another try, and a code other than
                    // 0, -1 or 1 shows nothing at all.
                    ResponseResult result = await myModel.deserializeResult(URL_register, newUser);
                    if(result.ResultCode == 0)
                    {
                        MessageBox.Show("Uoops! Ocurrió un error durante el proceso"
                              , "Error!"
                              , MessageBoxButton.OK
                              , MessageBoxImage.Error
                             );
                        // CleanFields acts on the hidden MainWindow, so the text in this window's
                        // own boxes stays as typed.
                        mw.CleanFields();
                    }
                    else if (result.ResultCode == -1)
                    {
                        MessageBox.Show("Vaya! Parece que ese usuario ya existe! tendrás que pensar en otro nombre."
                              , "Error!"
                              , MessageBoxButton.OK
                              , MessageBoxImage.Error
                             );
                        mw.CleanFields();
                    }
                    else if (result.ResultCode == 1)
                    {
                        MessageBox.Show("Felicidades, tu registro se ha completado correctamente. Disfruta del juego!"
                              , "Registro Completado!"
                              , MessageBoxButton.OK
                              , MessageBoxImage.Information
                             );
                        mw.CleanFields();
                        mw.Show();
                        this.Close();
                    }
                }
                catch (System.Net.WebException ex)
                {
                    //error de conexión
                    Console.WriteLine("error " + ex.Message);
                    // Both error cases only show a message, and the form keeps its input so the
                    // user can retry.
                    MessageBox.Show("Error ! Error con la conexión.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (Newtonsoft.Json.JsonReaderException jre)
                { //Error puramente de logica
                    Console.WriteLine("error " + jre.Message);
                    MessageBox.Show("Error ! Algo sucedió durante el proceso.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            //SHOW DEL MainWindow (inicio) y cerramos la ventana actual.
            mw.Show();
            this.Close();
        }

    }


}
