/*
 * Lets the player pick one of three playable characters, name the game and go on to the map, or go
 * back to the start window. Each character button resets every button label, builds a Rolechar
 * stub holding only its id and starts getPetitionRolechar. That method fetches the full character
 * and stores it in the shared Model singleton, where later windows read it. Starting the game
 * stores a new Game with the typed name in the same model before the map window opens. This window
 * is hidden rather than closed.
 */
using Models.model;
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AQuarantineAdventure
{
    /// <summary>
    /// Lógica de interacción para CharSelect.xaml
    /// </summary>
    public partial class CharSelect : Window
    {
        private Start_Window sw;
        /// <summary>
        /// Holds the stub for the last clicked button, with only IdChar set; the fetched data goes
        /// into the model, not into this field.
        /// </summary>
        private Rolechar character;
        private Map_Window mapw;
        private Model myModel;

        public CharSelect()
        {
            InitializeComponent();
            this.myModel = Model.getInstance();
            initNamesChar();
        }
        /// <summary>
        /// The click handlers do not await this method, so a button label changes before the reply
        /// arrives. Only ResultCode 1 stores the character; any other code leaves the model's
        /// earlier character in place and shows nothing. Connection and JSON read errors are logged
        /// and reported in a dialog.
        /// </summary>
        private async void getPetitionRolechar(Rolechar character)
        {
            // Petición para obtener los datos de un personaje
            try
            {
                string URL_findChar = Properties.Settings.Default.URL_findChar + character.IdChar.ToString();
                ResponseResult uResult = await myModel.getPetition(URL_findChar);
                if (uResult.ResultCode == 1) // Ok, datos dentro de uResult.Data
                {   // Recuperar los datos y setear
                    // This reassigns the parameter, so the character field keeps the stub; the
                    // full data lives only in the model.
                    character = myModel.convertDataToRolechar(uResult.Data);
                    myModel.setRolechar(character);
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
        private void btn_c1_Click(object sender, RoutedEventArgs e)
        {
            // All three labels are reset first so only the latest choice carries the chosen text.
            initNamesChar();
            character = new Rolechar();
            character.IdChar = 1;
            getPetitionRolechar(character);
            btn_c1.Content = "Eliges La Jeny";

        }

        private void btn_c2_Click(object sender, RoutedEventArgs e)
        {
            initNamesChar();
            character = new Rolechar();
            character.IdChar = 2;
            getPetitionRolechar(character);
            btn_c2.Content = "Eliges Cristian";
        }

        private void btn_c3_Click(object sender, RoutedEventArgs e)
        {
            initNamesChar();
            character = new Rolechar();
            character.IdChar = 3;
            getPetitionRolechar(character);
            btn_c3.Content = "Eliges Gertrudis";
        }

        private void btn_initGame_Click(object sender, RoutedEventArgs e)
        {
            // The game object gets only the typed name here, and an empty text box is stored as
            // is.
            Game datos = new Game();
            datos.Gname = tb_gname.Text;
            myModel.setGame(datos);
            mapw = new Map_Window();
            mapw.Visibility = Visibility.Visible;
            this.Visibility = Visibility.Hidden;
        }
        public void initNamesChar()
        {
            btn_c1.Content = "La Jeny";
            btn_c2.Content = "Cristian";
            btn_c3.Content = "Gertrudis";
        }

        private void btn_back_Click(object sender, RoutedEventArgs e)
        {
            sw = new Start_Window();
            sw.Visibility = Visibility.Visible;
            this.Visibility = Visibility.Hidden;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Yes opens a fresh start window and lets this one close; No cancels the close and
            // keeps the selection open.
            MessageBoxResult mbx = MessageBox.Show("Seguro que quieres cancelar la selección de personaje?", "Salir", MessageBoxButton.YesNo, MessageBoxImage.Information);
            if (mbx == MessageBoxResult.Yes)
            {
                sw = new Start_Window();
                sw.Visibility = Visibility.Visible;
                this.Visibility = Visibility.Hidden;
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void btn_cancel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btn_cancel.Content = "Ir atrás";
        }

        private void btn_cancel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btn_cancel.Content = "↩";
        }
    }
}
