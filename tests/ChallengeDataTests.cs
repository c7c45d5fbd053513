/*
 * Checks how ChallengeData decodes a challenge code that has been split into its six fields. Each
 * test builds an object through Decode, then compares its formatted text properties with the
 * expected wording; each property ends in a blank line. One test covers a 1.1 code, one covers a
 * 1.0 code given with an empty version, and one covers the failure paths, where the affected
 * property reads as an error text instead of a value.
 */
using Test_Forms_Application;
using Xunit;

namespace Test_Forms_Application.Tests
{
    public class ChallengeDataTests
    {
        // The parts of a code in the order that the forms hand them to ChallengeData.
        private static ChallengeData Decode(string name, string author, string desc, string items, string hex, string version)
        {
            // The version goes to the constructor, so it is set before any field is passed in.
            ChallengeData data = new ChallengeData(version);
            data.inputName(name);
            data.inputAuthor(author);
            data.inputDesc(desc);
            data.inputItems(items);
            data.inputHex(hex);
            return data;
        }

        [Fact]
        public void DecodesA11CodeWithMazeBlindAndEscapes()
        {
            // The name shows the escapes: a backslash before a colon keeps a plain colon, and \t
            // becomes a tab. In the description \n becomes a bare line feed, not CR LF. The hex
            // part has 21 characters.
            ChallengeData data = Decode("Speed\\:Run\\t!", "Tester", "Go fast\\nnow", "1,2,105", "3A2101020B00B4C440005", "1.1");
            Assert.True(data.isValid);
            Assert.Equal("Challenge Name: Speed:Run\t!\r\n\r\n", data.formattedName);
            Assert.Equal("Author: Tester\r\n\r\n", data.author);
            Assert.Equal("Challenge Description:\r\nGo fast\nnow\r\n\r\n", data.desc);
            Assert.Equal("Challenge Character: Judas\r\n\r\n", data.character);
            Assert.Equal("Challenge Goal: The Lamb\r\n\r\n", data.goal);
            Assert.Equal("Challenge Items: Sad Onion, The Inner Eye, The D6\r\n\r\n", data.listOfItems);
            Assert.Equal("Other Affected Stats: Shot speed is lowered, Tears are disabled\r\n\r\n", data.affectedStats);
            Assert.Equal("Extra Hearts: 2 blue hearts and 1 black hearts\r\n\r\n", data.hearts);
            Assert.Equal("Starting Pocket Items: Random Tarot Card and 00 The Fool\r\n\r\n", data.pocketItems);
            Assert.Equal("Starting Trinkets: Ring Worm\r\n\r\n", data.trinkets);
            Assert.Equal("Challenge Curses: Darkness, Maze\r\n\r\n", data.curses);
            Assert.Equal("Removed Curses: Labyrinth, Blind\r\n\r\n", data.cursesRemoved);
            Assert.Equal("Removed Rooms: Shops, Treasure Rooms, Black Markets\r\n\r\n", data.rooms);
            Assert.Equal("Generated in The Binding of Isaac Challenge Creator version 1.1", data.versionText);
        }

        [Fact]
        public void DecodesA10CodeWithItsShorterCursesAndEarlierRooms()
        {
            // An empty version is read as 1.0, as versionText shows, and the hex part here has 20
            // characters, one fewer than the 1.1 codes.
            ChallengeData data = Decode("Old One", "Someone", "", "3", "C1V00000003C7A200800", "");
            Assert.True(data.isValid);
            // An empty description gives an empty string, not a heading with nothing under it;
            // pocket items and removed curses below behave the same way.
            Assert.Equal("", data.desc);
            Assert.Equal("Challenge Character: Black Judas\r\n\r\n", data.character);
            Assert.Equal("Challenge Goal: Mom's Heart/It Lives!\r\n\r\n", data.goal);
            Assert.Equal("Challenge Items: Spoon Bender\r\n\r\n", data.listOfItems);
            Assert.Equal("Other Affected Stats: Damage is maxed\r\n\r\n", data.affectedStats);
            Assert.Equal("Extra Hearts: 31 blue hearts\r\n\r\n", data.hearts);
            Assert.Equal("", data.pocketItems);
            Assert.Equal("Starting Trinkets: The Left Hand\r\n\r\n", data.trinkets);
            Assert.Equal("Challenge Curses: Cursed\r\n\r\n", data.curses);
            Assert.Equal("", data.cursesRemoved);
            Assert.Equal("Removed Rooms: Devil Rooms\r\n\r\n", data.rooms);
            Assert.Equal("Generated in The Binding of Isaac Challenge Creator version 1.0", data.versionText);
        }

        [Fact]
        public void FailsOnWrongLengthLettersInItemsUnknownVersionAndBadEscapes()
        {
            // Twenty hex characters with version 1.1 is the wrong length, so the whole code is
            // invalid and the character line reads Error.
            ChallengeData shortHex = Decode("A", "B", "", "", "00000000000050000000", "1.1");
            Assert.False(shortHex.isValid);
            Assert.Equal("Error\r\n\r\n", shortHex.character);

            // A non-digit among the comma-separated item numbers makes the item list read Error
            // and the code invalid.
            ChallengeData letter = Decode("A", "B", "", "1,x", "000000000000500000000", "1.1");
            Assert.False(letter.isValid);
            Assert.Equal("Error\r\n\r\n", letter.listOfItems);

            // The hex part is the right length here, so only the unknown version 2.0 makes the
            // code fail.
            ChallengeData version = Decode("A", "B", "", "", "000000000000500000000", "2.0");
            Assert.False(version.isValid);
            Assert.Equal("Error\r\n\r\n", version.character);

            // An unknown escape such as \q, or a backslash with nothing after it, turns that field
            // into ERROR in capitals, unlike the Error text of the other checks.
            ChallengeData escape = Decode("Bad\\q", "Ends\\", "", "", "000000000000500000000", "1.1");
            Assert.Equal("Challenge Name: ERROR\r\n\r\n", escape.formattedName);
            Assert.Equal("Author: ERROR\r\n\r\n", escape.author);
        }
    }
}
