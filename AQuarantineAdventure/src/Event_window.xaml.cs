/*
 * Fills the event screen for the player's current location, which it reads from the shared Model.
 * The constructor hides every background first, and then generateRandEvent picks a path. LOC_000,
 * LOC_001 and LOC_006 get fixed texts and a single OK button. LOC_002 to LOC_005 get a random
 * event fetched from the server, followed by a second request for its answers. The fetched event
 * and answers are stored in the model. Each answer button stores its option there as the chosen
 * answer before opening the consequence window, which reads it back.
 */
using Models.model;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace AQuarantineAdventure
{
    /// <summary>
    /// Lógica de interacción para Event_Window.xaml
    /// </summary>
    public partial class Event_Window : Window
    {
        private Consequence_Window cons;
        private Model myModel;
        private Event ev;
        /// <summary>
        /// Answers from the last fetch, in server order; the buttons map to positions 0, 1 and 2.
        /// </summary>
        private List<Answer_option> answers;
        private Map_Window map;
        public Event_Window()
        {

            InitializeComponent();
            // All backgrounds start hidden so that only the one picked by location becomes
            // visible. This step does not use the model, so it can run before myModel is set.
            initBackgrounds();
            this.myModel = Model.getInstance();
            generateRandEvent();
        }
        private void generateRandEvent()
        {
            /*
             * rellenamos los eventos dependiendo de la localizacion
            */
            Locs loc = myModel.getCurrentLoc();
            // An empty event stays here for the fixed locations and for any id the switch does not
            // list; an unlisted id leaves the window with no background and no text set.
            ev = new Event();
            switch (loc.IdLoc)
            {
                case "LOC_000":
                    startLocation();
                    break;
                case "LOC_001":
                    storeLocation();
                    break;
                case "LOC_002":
                    getRandomEvent(loc.IdLoc);
                    // The background is set as soon as getRandomEvent reaches its first await, so
                    // the image shows while the request is still pending.
                    this.img_park.Visibility = Visibility.Visible;
                    break;
                case "LOC_003":
                    getRandomEvent(loc.IdLoc);
                    this.img_bridge.Visibility = Visibility.Visible;
                    break;
                case "LOC_004":
                    getRandomEvent(loc.IdLoc);
                    this.img_forest.Visibility = Visibility.Visible;
                    break;
                case "LOC_005":
                    getRandomEvent(loc.IdLoc);
                    this.img_square.Visibility = Visibility.Visible;
                    break;
                case "LOC_006":
                    endLocation();
                    break;
            }
           
        }

        /// <summary>
        /// ResultCode 1 shows the event text and starts the answers request with the event's id;
        /// code 0 reports the event as missing. The answers request is chained here so it only
        /// starts once an event id is known.
        /// </summary>
        private async void getRandomEvent(String idloc) 
        // Petición para obtener un evento aleatorio dependiendo de su localización (2 - 5)
        {
            try
            {
                string URL_getEvent = Properties.Settings.Default.URL_randEvent + idloc;
                System.Console.WriteLine(URL_getEvent);
                ResponseResult uResult = await myModel.getPetition(URL_getEvent);
                if (uResult.ResultCode == 1) // Ok, datos dentro de uResult.Data, serializados
                {
                    ev = myModel.convertDataToEvent(uResult.Data);
                    myModel.setCurrentEvent(ev);
                    this.tb_event.Text = ev.Event_text.ToString();
                    getPetitionAnswers(ev.IdEvent);

                }

                else if (uResult.ResultCode == 0)
                {
                    MessageBox.Show("Error ! El evento no existe", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);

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
        /// The store has no event: the three answer buttons are hidden and only the OK button
        /// remains.
        /// </summary>
        private void storeLocation()
        {
            this.tb_event.Text = " Vaya! Parece que la tienda está cerrada...";
            this.img_store.Visibility = Visibility.Visible;
            this.btn_1.Visibility = Visibility.Hidden;
            this.btn_2.Visibility = Visibility.Hidden;
            this.btn_3.Visibility = Visibility.Hidden;
            this.btn_oki.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Shows the character's opening text from the model, so a character must have been stored
        /// before the first location.
        /// </summary>
        private void startLocation()
        {
            Rolechar rc = myModel.getRolechar();
            this.tb_event.Text = rc.TxtIni;
            this.img_start.Visibility = Visibility.Visible;
            this.btn_1.Visibility = Visibility.Hidden;
            this.btn_2.Visibility = Visibility.Hidden;
            this.btn_3.Visibility = Visibility.Hidden;
            this.btn_oki.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Same layout as the start, with the character's closing text.
        /// </summary>
        private void endLocation()
        {
            Rolechar rc = myModel.getRolechar();
            this.tb_event.Text = rc.TxtFin;
            this.img_end.Visibility = Visibility.Visible;
            this.btn_1.Visibility = Visibility.Hidden;
            this.btn_2.Visibility = Visibility.Hidden;
            this.btn_3.Visibility = Visibility.Hidden;
            this.btn_oki.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Only ResultCode 1 fills the buttons; for other codes they keep whatever content they
        /// already had.
        /// </summary>
        private async void getPetitionAnswers(String event_code)
        // Petición para obtener las respuestas de su evento correspondiente
        {
            try
            {
                string URL_getAnswers = Properties.Settings.Default.URL_answers + event_code;
                System.Console.WriteLine(URL_getAnswers);
                ResponseResult uResult = await myModel.getPetition(URL_getAnswers);
                if (uResult.ResultCode == 1) // Ok, datos dentro de uResult.Data, serializados
                {
                    answers = myModel.convertDataToAnswerOptions(uResult.Data);
                    myModel.setAnswers(answers);
                    // Writes the text of the answers at positions 0, 1 and 2 into the three
                    // buttons in that order.
                    foreach (Answer_option ans in answers)
                    {
                        if (ans == answers[0])
                        {
                            this.btn_1.Content = ans.Option_text.ToString();
                        }
                        else if (ans == answers[1])
                        {
                            this.btn_2.Content = ans.Option_text.ToString();

                        }
                        else if (ans == answers[2])
                        {
                            this.btn_3.Content = ans.Option_text.ToString();

                        }

                    }
                    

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

        private void btn_1_Click(object sender, RoutedEventArgs e)
        {
            // Reads the list back from the model rather than the field. This button needs at least
            // one stored answer, and the second and third buttons need two and three. The chosen
            // answer must be stored before the consequence window is built, because its
            // constructor reads it.
            List<Answer_option> answers = myModel.getAnswers();
            myModel.setAnswer(answers[0]);
            System.Console.WriteLine(answers[0].ToString());
            
            cons = new Consequence_Window();
            cons.Visibility = Visibility.Visible;
            this.Visibility = Visibility.Hidden;
        }

        private void btn_2_Click(object sender, RoutedEventArgs e)
        {
            List<Answer_option> answers = myModel.getAnswers();
            myModel.setAnswer(answers[1]);

            cons = new Consequence_Window();
            cons.Visibility = Visibility.Visible;
            this.Visibility = Visibility.Hidden;
        }

        private void btn_3_Click(object sender, RoutedEventArgs e)
        {
            List<Answer_option> answers = myModel.getAnswers();
            myModel.setAnswer(answers[2]);

            cons = new Consequence_Window();
            cons.Visibility = Visibility.Visible;
            this.Visibility = Visibility.Hidden;
        }
         
        private void initBackgrounds()
        {
            this.img_start.Visibility = Visibility.Hidden;
            this.img_store.Visibility = Visibility.Hidden;
            this.img_park.Visibility = Visibility.Hidden;
            this.img_bridge.Visibility = Visibility.Hidden;
            this.img_forest.Visibility = Visibility.Hidden;
            this.img_square.Visibility = Visibility.Hidden;
            this.img_end.Visibility = Visibility.Hidden;

        }

        /// <summary>
        /// Only hides this window; no other window is opened from here.
        /// </summary>
        private void btn_oki_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
        }
    }

}
