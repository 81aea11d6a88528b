/*
 * Exercises the client's Model singleton against the in-process server that ServerFixture starts,
 * reaching each route by appending its path to the fixture's base URL. Because ServerFixture is a
 * collection fixture, a single server and its in-memory users, scores and games last across every
 * test in the class, so each test registers a user name of its own. Tests check the result code of
 * each ResponseResult first, then turn its Data into model objects through Model's convert
 * methods. Characters, locations, events, answers and consequences come from the server's
 * data.json.
 */
using Models.model;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Models.Tests
{
    /// <summary>
    /// Each job of the game, called through Model as the windows call it, with the routes of the
    /// client's settings.
    /// </summary>
    [Collection("Model")]
    public class GameJobsTests
    {
        private readonly Model myModel = Model.getInstance();
        private readonly string url;

        /// <summary>
        /// xUnit hands in the collection's shared ServerFixture; its Url ends with a slash, so a
        /// route joins directly, as in base URL + "user/" + "ana".
        /// </summary>
        public GameJobsTests(ServerFixture server)
        {
            url = server.Url;
        }

        /// <summary>
        /// The server answers 1 for a new account, -1 for a name already taken and 0 for an empty
        /// name or password.
        /// </summary>
        private async Task<int> register(string idUser, string password)
        {
            ResponseResult result = await myModel.deserializeResult(url + "register", new User(idUser, password));
            return result.ResultCode;
        }

        /// <summary>
        /// Asserts code 1 before converting, so asking for an unknown name fails the test instead
        /// of giving back a null user.
        /// </summary>
        private async Task<User> findUser(string idUser)
        {
            ResponseResult result = await myModel.getPetition(url + "user/" + idUser);
            Assert.Equal(1, result.ResultCode);
            return myModel.convertDataToUser(result.Data);
        }

        [Fact]
        public async Task RegisterTakesANewNameOnce()
        {
            Assert.Equal(1, await register("ana", "clave"));
            // The name stays taken whatever the password, and for the rest of the run, since the
            // shared server keeps users until they are deleted.
            Assert.Equal(-1, await register("ana", "otra"));
        }

        [Fact]
        public async Task LoginChecksUserAndPasswordThenReadsTheUser()
        {
            await register("luis", "clave");

            // Login codes from the server: 1 when the password matches, -1 when it does not, 0
            // when no such user exists.
            Assert.Equal(1, (await myModel.deserializeResult(url + "login", new User("luis", "clave"))).ResultCode);
            Assert.Equal(-1, (await myModel.deserializeResult(url + "login", new User("luis", "mala"))).ResultCode);
            Assert.Equal(0, (await myModel.deserializeResult(url + "login", new User("nadie", "clave"))).ResultCode);

            User user = await findUser("luis");
            Assert.Equal(new User("luis", "clave"), user);
            // Registration stores coins as 0, so a fresh account reads back with none.
            Assert.Equal(0, user.Coins);
        }

        [Fact]
        public void GuestIsKnownByNameAndPassword()
        {
            User guest = myModel.LoadGuest();

            Assert.True(new User("guest", "guest").Equals(guest));
            Assert.False(new User("guest", "otra").Equals(guest));
        }

        [Fact]
        public async Task BestScoreIsAddedThenReplaced()
        {
            await register("sara", "clave");
            // No score has been set for this user yet, so maxscore gives code 0.
            Assert.Equal(0, (await myModel.getPetition(url + "maxscore/sara")).ResultCode);

            // The first setscore adds the entry and answers 2; a later one answers 1 and
            // overwrites the stored value without comparing, so 450 replacing 300 shows only
            // replacement.
            Assert.Equal(2, (await myModel.deserializeResultScore(url + "setscore", new Max_score("sara", 300))).ResultCode);
            Assert.Equal(1, (await myModel.deserializeResultScore(url + "setscore", new Max_score("sara", 450))).ResultCode);

            ResponseResult result = await myModel.getPetition(url + "maxscore/sara");
            Assert.Equal(new Max_score("sara", 450), myModel.convertDataToMaxScore(result.Data));
        }

        [Fact]
        public async Task CharacterAndLocationsAreRead()
        {
            // The expected id, name, location order and LOC_006 for the seventh location all
            // depend on the contents of data.json.
            Rolechar character = myModel.convertDataToRolechar((await myModel.getPetition(url + "char/2")).Data);
            Assert.Equal(2, character.IdChar);
            Assert.Equal("Cristian", character.NameChar);
            Assert.False(string.IsNullOrEmpty(character.TxtIni));
            Assert.False(string.IsNullOrEmpty(character.TxtFin));

            List<Locs> locs = myModel.convertDataToLocs((await myModel.getPetition(url + "locs")).Data);
            Assert.Equal(new[] { "start", "store", "park", "bridge", "forest", "square", "end" }, locs.Select(loc => loc.NameLoc));
            Assert.Equal("LOC_006", locs[6].IdLoc);
        }

        [Fact]
        public async Task NewGameIsStored()
        {
            await register("pepe", "clave");

            // The server turns away a game name longer than 20 characters with -1; "mi partida"
            // has 10.
            ResponseResult result = await myModel.deserializeResultGame(url + "addgame", new Game("LOC_000", "pepe", "mi partida", 2));
            Assert.Equal(1, result.ResultCode);
        }

        [Fact]
        public async Task EventLeadsToThreeAnswersAndTheirConsequence()
        {
            // The server picks one of the events for LOC_002 at random, so the checks hold for
            // whichever one comes back.
            Event ev = myModel.convertDataToEvent((await myModel.getPetition(url + "event/LOC_002")).Data);
            Assert.Equal("LOC_002", ev.Loc_code);
            Assert.False(string.IsNullOrEmpty(ev.Event_text));

            List<Answer_option> answers = myModel.convertDataToAnswerOptions((await myModel.getPetition(url + "answers/" + ev.IdEvent)).Data);
            // Holds only if every event for this location has exactly three answers in data.json.
            Assert.Equal(3, answers.Count);
            Assert.All(answers, answer => Assert.Equal(ev.IdEvent, answer.Event_code));

            ResponseResult result = await myModel.getPetition(url + "consequence/" + answers[1].Consequence_code);
            Consequence consequence = myModel.convertDataToConsequence(result.Data);
            Assert.Equal(answers[1].Consequence_code, consequence.IdConsequence);
            Assert.False(string.IsNullOrEmpty(consequence.Cons_desc));
        }

        [Fact]
        public async Task EndOfGameStoresTheCoins()
        {
            await register("marta", "clave");
            User user = await findUser("marta");
            // The server parses coins from their string form, so a starting value of 0 plus 7 is
            // stored as 7 and read back.
            user.Coins = user.Coins + 7;

            Assert.Equal(1, (await myModel.deserializeActualizeUserResult(url + "actualizeuser", user)).ResultCode);
            Assert.Equal(7, (await findUser("marta")).Coins);
        }

        [Fact]
        public async Task DeleteRemovesTheAccountOnce()
        {
            await register("borrar", "clave");

            Assert.Equal(1, (await myModel.deserializeResult(url + "delete", new User("borrar", "clave"))).ResultCode);
            // The account is gone after the first delete, so the second one finds no user and gets
            // -1 rather than 0, which would mean a wrong password.
            Assert.Equal(-1, (await myModel.deserializeResult(url + "delete", new User("borrar", "clave"))).ResultCode);
        }

        [Fact]
        public async Task QuoteAndBackslashStillRegisterAndLogIn()
        {
            // Both values travel in the JSON body, not the URL, so the quote and backslash only
            // have to survive serialization to match on login.
            Assert.Equal(1, await register("o\"r\\a", "c\"l\\ave"));
            Assert.Equal(1, (await myModel.deserializeResult(url + "login", new User("o\"r\\a", "c\"l\\ave"))).ResultCode);
        }

        [Fact]
        public async Task ServerDownGivesTheWebExceptionThatTheWindowsCatch()
        {
            // freePort binds a loopback port and releases it, and no server is started there, so
            // requests to it cannot connect.
            string down = "http://localhost:" + ServerFixture.freePort() + "/";

            await Assert.ThrowsAsync<WebException>(() => myModel.getPetition(down + "locs"));
            await Assert.ThrowsAsync<WebException>(() => myModel.deserializeResult(down + "login", new User("luis", "clave")));
        }
    }
}
