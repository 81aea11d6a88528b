/*
 * Drives one playthrough as a fixed route of map stops, each revealed only after the previous one
 * is clicked. The constructor titles the window from the model's game and asks the server for the
 * location list, which getPetitionLocs stores in the shared model. Each stop button then finds its
 * location by name in that list, marks it current in the model and opens an Event_Window. The
 * start stop also shows the chosen character's avatar and registers a new game on the server. The
 * end stop opens a Consequence_Window and hides the map.
 */
using Models.model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AQuarantineAdventure
{
    /// <summary>
    /// Lógica de interacción para Map_Window.xaml
    /// </summary>
    public partial class Map_Window : Window
    {
        /// <summary>
        /// Reassigned by every stop button, so it only refers to the most recently opened event
        /// window.
        /// </summary>
        Event_Window ew;
        Consequence_Window consw;
        Model myModel;
        /// <summary>
        /// Filled from the server in getPetitionLocs and re-read from the model by each stop
        /// button, so the buttons search whatever list the model holds when they are clicked.
        /// </summary>
        List<Locs> locs;
        Rolechar rolc;

        public Map_Window()
        {
            InitializeComponent();
            // initTitle and the button handlers expect this shared instance to already hold a
            // game, a character and a current user.
            myModel = Model.getInstance();
            initTitle();
            initLocalizations();
            // getPetitionLocs is async void and is not awaited, so the constructor returns and the
            // window shows before the locations arrive.
            getPetitionLocs();

        }

        //BOTONES GAME
        #region
        private void btn_start_Click(object sender, RoutedEventArgs e)
        {
            //Inicializamos la partida
            rolc = myModel.getRolechar();
            // IdChar 1, 2 and 3 each reveal one avatar; any other value leaves all three hidden.
            if( rolc.IdChar == 1 )
            {
                av_lajeny.Visibility = Visibility.Visible;
            }
            else if(rolc.IdChar == 2)
            {
                av_cristian.Visibility = Visibility.Visible;
            }
            else if(rolc.IdChar == 3)
            {
                av_gertrudis.Visibility = Visibility.Visible;
            }

            // Every location named "start" is made current and starts a game. With no such entry
            // no game is created, yet the handler still goes on below; duplicate entries would
            // each post a new game.
            locs = myModel.getLocs();
            foreach (Locs item in locs)
            {

                if(item.NameLoc == "start")
                {
                    string locCode =item.IdLoc ;
                    myModel.setCurrentLoc(item);
                    // generateNewGame is not awaited, so the Event_Window below opens before the
                    // server answers, and a failure answer may later hide or close this window.
                    generateNewGame(locCode);
                }
            }

            // Hiding this button makes the start stop one-shot for this window; the next line's
            // Event_Window sees the location set above.
            btn_start.Visibility = Visibility.Hidden;
            ew = new Event_Window();
            ew.Visibility = Visibility.Visible;
            btn_store.Visibility = Visibility.Visible;
        }

        private void btn_store_Click(object sender, RoutedEventArgs e)
        {
            //Comprobamos la Localización

            locs = myModel.getLocs();

            // If no location is named "store", the current location stays as it was while the
            // window still advances to the park stop.
            foreach (Locs item in locs)
            {
             
                // String == compares exactly and case-sensitively, so an entry named "Store" would
                // not match.
                if (item.NameLoc == "store")
                {
                    myModel.setCurrentLoc(item);
                
                }
            }

            btn_store.Visibility = Visibility.Hidden;
            ew = new Event_Window();
            ew.Visibility = Visibility.Visible;
            btn_park.Visibility = Visibility.Visible;
        }

        private void btn_park_Click(object sender, RoutedEventArgs e)
        {


            locs = myModel.getLocs();
            // Same lookup as the store stop: with several "park" entries setCurrentLoc is called
            // for each, in list order.
            foreach (Locs item in locs)
            {

                if (item.NameLoc == "park")
                {
                    myModel.setCurrentLoc(item);
                 
                }
            }

            btn_park.Visibility = Visibility.Hidden;
            ew = new Event_Window();
            ew.Visibility = Visibility.Visible;
            btn_bridge.Visibility = Visibility.Visible;
        }

        private void btn_bridge_Click(object sender, RoutedEventArgs e)
        {

            locs = myModel.getLocs();
            foreach (Locs item in locs)
            {

                if (item.NameLoc == "bridge")
                {
                    myModel.setCurrentLoc(item);

                }
            }

            btn_bridge.Visibility = Visibility.Hidden;
            ew = new Event_Window();
            ew.Visibility = Visibility.Visible;
            btn_forest.Visibility = Visibility.Visible;
        }

        private void btn_forest_Click(object sender, RoutedEventArgs e)
        {

            locs = myModel.getLocs();
            foreach (Locs item in locs)
            {

                if (item.NameLoc == "forest")
                {
                    myModel.setCurrentLoc(item);
                    
                }
            }

            btn_forest.Visibility = Visibility.Hidden;
            ew = new Event_Window();
            ew.Visibility = Visibility.Visible;
            btn_square.Visibility = Visibility.Visible;

        }

        private void btn_square_Click(object sender, RoutedEventArgs e)
        {

            locs = myModel.getLocs();
            foreach (Locs item in locs)
            {

                if (item.NameLoc == "square")
                {
                    myModel.setCurrentLoc(item);

                }
            }

            btn_square.Visibility = Visibility.Hidden;
            ew = new Event_Window();
            ew.Visibility = Visibility.Visible;
            // The end button appears only after the square stop, and it is the one stop that opens
            // no Event_Window.
            btn_end.Visibility = Visibility.Visible;

        }

        private void btn_end_Click(object sender, RoutedEventArgs e)
        {
            
            locs = myModel.getLocs();
            foreach (Locs item in locs)
            {

                if (item.NameLoc == "end")
                {
                    myModel.setCurrentLoc(item);
                }
            }

            btn_end.Visibility = Visibility.Hidden;
            // The map is hidden rather than closed, so this instance stays alive behind the
            // Consequence_Window.
            consw = new Consequence_Window();
            consw.Visibility = Visibility.Visible;
            this.Hide();
        }
        #endregion

        //INIT LOCALIZATIONS
        private void initLocalizations()
        { 
            // At first only the start stop can be clicked; the handlers unhide the rest one at a
            // time.
            btn_start.Visibility = Visibility.Visible;
            btn_store.Visibility = Visibility.Hidden;
            btn_park.Visibility = Visibility.Hidden;
            btn_bridge.Visibility = Visibility.Hidden;
            btn_forest.Visibility = Visibility.Hidden;
            btn_square.Visibility = Visibility.Hidden;
            btn_end.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Only ResultCode 1 replaces the model's locations; any other code leaves them unchanged.
        /// Connection and JSON errors are shown and hide the start button, so no game starts
        /// without its stops.
        /// </summary>
        private async void getPetitionLocs()
        {
            try
            {
                // The settings URL is requested as it stands, with no query added here.
                string URL_findlocs = Properties.Settings.Default.URL_findLocs;
                ResponseResult uResult = await myModel.getPetition(URL_findlocs);
                if (uResult.ResultCode == 1)
                {
                    locs = myModel.convertDataToLocs(uResult.Data);
                    myModel.setLocs(locs);
                }
            }
            catch (System.Net.WebException ex)
            {
                //error de conexión
                Console.WriteLine("error " + ex.Message);
                MessageBox.Show("Error ! Error con la conexión.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                btn_start.Visibility = Visibility.Hidden;
            }
            catch (Newtonsoft.Json.JsonReaderException jre)
            { //Error puramente de logica
                Console.WriteLine("error " + jre.Message);
                MessageBox.Show("Error ! Algo sucedió durante el proceso.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                btn_start.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// ResultCode 0 closes the map, -1 (name too long) or a connection or JSON error hides it
        /// and opens a new Start_Window, and 1 stores the new game in the model. Any other code
        /// changes nothing.
        /// </summary>
        private async void generateNewGame(string locCode)
        {
            // These reads sit outside the try block, so a null character, user or game from the
            // model throws an exception that is not caught here.
            Rolechar rolechar = myModel.getRolechar();
            User player = myModel.getCurrentUser();
            Game gtemp = myModel.getGame();
            // The new game keeps the name of the model's current game but takes the start
            // location's id, the player's IdUser and the character's IdChar.
            Game partida = new Game(locCode, player.IdUser, gtemp.Gname, rolechar.IdChar);
            string URL_newgame = Properties.Settings.Default.URL_addGame;
            try
            {
                ResponseResult result = await myModel.deserializeResultGame(URL_newgame, partida);
                if (result.ResultCode == 0)
                {
                    MessageBox.Show("Error ! Algo ocurrió durante el proceso...", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.Close();
                }
                else if (result.ResultCode == -1)
                {
                    MessageBox.Show("El nombre es demasiado largo!!", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.Hide();
                    Start_Window sw = new Start_Window();
                    sw.Show();
                }
                else if (result.ResultCode == 1)
                {
                    // Only here is the model's game replaced, so after any other answer the model
                    // keeps the earlier game object.
                    myModel.setGame(partida);
                }
            }
            catch (System.Net.WebException ex)
            {
                //error de conexión
                Console.WriteLine("error " + ex.Message);
                MessageBox.Show("Error ! Error con la conexión.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                this.Hide();
                Start_Window sw = new Start_Window();
                sw.Show();
            }
            catch (Newtonsoft.Json.JsonReaderException jre)
            { //Error puramente de logica
                Console.WriteLine("error " + jre.Message);
                MessageBox.Show("Error ! Algo sucedió durante el proceso.", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                this.Hide();
                Start_Window sw = new Start_Window();
                sw.Show();
            }
        }

        private void initTitle()
        {

            Game gtemp = myModel.getGame();
            // For a game named "Casa" the title reads "A Quarantine Adventure: Casa"; this runs in
            // the constructor, so getGame must already return a game.
            this.Title = "A Quarantine Adventure: " + gtemp.Gname;
        }
    }
}
