/*
 * Turns the pieces of a challenge code into labeled, readable text sections, each ending in a
 * blank line (\r\n\r\n) so they can be joined one after another. A caller constructs ChallengeData
 * with a version string first, because inputHex picks its field layout from version. It then feeds
 * in the name, author, description, item list and packed string through the input methods, and
 * each method fills one or more public string fields. Free text goes through ReliteralizeString,
 * item IDs through IDToItemName, and the packed string through HexStringToInt and
 * ThirtyTwoStringToInt. isValid drops to false when the item list or packed string cannot be read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Test_Forms_Application
{
	public class ChallengeData
	{
		/// <summary>
		/// Starts true in the constructor and is only ever set to false: by inputItems on a bad
		/// character, and by inputHex on a wrong length or an unknown version. Nothing in the class
		/// sets it back to true.
		/// </summary>
		public bool isValid;
		public string version;		 //This string stores the version used.
		/// <summary>
		/// Sentence built from version in the constructor. version itself stays bare because
		/// inputHex compares it against "1.0" and "1.1".
		/// </summary>
		public string versionText;
		public string name;           //These strings store the corresponding parts of the challenge code's HTML notes' version.
		/// <summary>
		/// Holds the labeled line, while name keeps the bare reliteralized text; inputName sets
		/// both at the same time.
		/// </summary>
		public string formattedName;
		public string author;
		public string desc;
		public string character;
		public string goal;
		public string listOfItems;
		public string affectedStats;
		public string hearts;
		public string pocketItems;
		public string trinkets;
		public string curses;
		public string cursesRemoved;
		public string rooms;
		/// <summary>
		/// Every text field starts as an empty string, so a section whose input method is never
		/// called, or that leaves its field alone, adds nothing when the fields are concatenated.
		/// </summary>
		public ChallengeData(string v)
		{
			rooms = "";
			cursesRemoved = "";
			curses = "";
			trinkets = "";
			pocketItems = "";
			hearts = "";
			affectedStats = "";
			listOfItems = "";
			goal = "";
			character = "";
			desc = "";
			author = "";
			formattedName = "";
			name = "";
			isValid = true;
			// An empty version falls back to "1.0", the layout that expects a 20-character packed
			// string in inputHex.
			if (v == "")
			{
				version = "1.0";
				versionText = "Generated in The Binding of Isaac Challenge Creator version 1.0";
			}
			else
			{
				// Any non-empty value is stored as given, even one that inputHex does not
				// recognize; such a value is only reported when inputHex runs.
				version = v;
				versionText = "Generated in The Binding of Isaac Challenge Creator version " + v;
			}
		}
		/// <summary>
		/// Runs the input through ReliteralizeString once and stores the same result twice: bare in
		/// name and labeled in formattedName. A malformed escape leaves both holding the text
		/// "ERROR" and does not touch isValid.
		/// </summary>
		public void inputName(string input)
		{
			string s = ReliteralizeString(input);
			name = s;
			formattedName = "Challenge Name: " + s + "\r\n\r\n";
		}
		/// <summary>
		/// Unlike inputDesc, there is no empty check here, so an empty author still produces an
		/// "Author: " line followed by the blank line.
		/// </summary>
		public void inputAuthor(string input)
		{
			author = "Author: " + ReliteralizeString(input) + "\r\n\r\n";
		}
		/// <summary>
		/// Empty input leaves desc untouched, which is the empty string from the constructor unless
		/// an earlier call set it.
		/// </summary>
		public void inputDesc(string input)
		{
			if (input != "")
			{
				desc = "Challenge Description:\r\n" + ReliteralizeString(input) + "\r\n\r\n";
			}
		}
		/// <summary>
		/// Parses a comma-separated list of numeric item IDs into one line of item names. For "1,2"
		/// the loop sees "1,2,", flushes "1" and then "2" at each comma through IDToItemName, and
		/// builds "Challenge Items: Sad Onion, The Inner Eye, ". The last two characters are then
		/// trimmed before the blank line is added. Empty input leaves listOfItems as it was.
		/// </summary>
		public void inputItems(string input)
		{
			if (input != "")
			{
				// The extra comma ends the final number, so the last ID is flushed by the same
				// comma branch as the others and needs no step after the loop.
				input = input + ",";
				int i;
				string numbs = "";
				listOfItems = "Challenge Items: ";
				char ch;
				// Only digits and commas are allowed; a space, sign or letter anywhere, as in "1,
				// 2", rejects the whole list.
				string valid = "1234567890,";
				for (i = 0; i<input.Length; i++)
				{
					ch = input[i];
					if (valid.IndexOf(ch) == -1)
					{
						// The error text replaces any names already gathered. The early return
						// skips the trim after the loop, which would otherwise cut characters off
						// "Error".
						listOfItems = "Error\r\n\r\n";
						isValid = false;
						return;
					}
					if (ch == ',')
					{
						// The digits gathered since the previous comma are looked up as one ID. An
						// empty run, from two commas in a row, is looked up as an empty ID and
						// goes through the not-found path of IDToItemName.
						listOfItems = listOfItems + IDToItemName(numbs) + ", ";
						numbs = "";
					}
					else
					{
						// Digits build up as text, not as a number, because IDToItemName compares
						// the ID as a string.
						numbs = numbs + ch;
					}
				}
				// Removes the ", " left after the last name. At least one name is present here,
				// because the appended comma guarantees at least one flush.
				listOfItems = listOfItems.Substring(0, listOfItems.Length - 2) + "\r\n\r\n";
			}
		}
		/// <summary>
		/// Decodes the packed challenge string, whose layout depends on version. Both layouts share
		/// positions 0 to 12: character (hex digit 0), stat flags (hex digit 1), blue and black
		/// hearts (base-32 digits 2 and 3), pocket items (hex pairs at 4 and 6), trinkets (hex
		/// pairs at 8 and 10) and goal (hex digit 12). In "1.0" two curse digits follow at 13 and
		/// five room digits at 15. In "1.1" the curse field is three digits wide, which moves rooms
		/// to 16.
		/// </summary>
		public void inputHex(string input)
		{
			if (version == "1.0")
			{
				// A wrong length writes the error only into character and sets isValid to false,
				// so every other field keeps its earlier value. The check also keeps every
				// substring below inside the string.
				if (input.Length != 20)
				{
					character = "Error\r\n\r\n";
					isValid = false;
				}
				else
				{
					// Values 0 to 12 name a character. Values 13 to 15 match no case, so character
					// keeps its earlier value, which is empty after the constructor.
					switch(HexStringToInt(""+input[0]))
					{
						case 0: character = "Challenge Character: Isaac" + "\r\n\r\n";    break;
						case 1: character = "Challenge Character: Maggie" + "\r\n\r\n";    break;
						case 2: character = "Challenge Character: Cain" + "\r\n\r\n";    break;
						case 3: character = "Challenge Character: Judas" + "\r\n\r\n";    break;
						case 4: character = "Challenge Character: Blue Baby" + "\r\n\r\n";    break;
						case 5: character = "Challenge Character: Eve" + "\r\n\r\n";    break;
						case 6: character = "Challenge Character: Samson" + "\r\n\r\n";    break;
						case 7: character = "Challenge Character: Azazel" + "\r\n\r\n";    break;
						case 8: character = "Challenge Character: Lazarus" + "\r\n\r\n";    break;
						case 9: character = "Challenge Character: Eden" + "\r\n\r\n";    break;
						case 10: character = "Challenge Character: The Lost" + "\r\n\r\n";    break;
						case 11: character = "Challenge Character: Bloody Lazarus" + "\r\n\r\n";    break;
						case 12: character = "Challenge Character: Black Judas" + "\r\n\r\n";    break;
					}
					// Hex digit 1 is a four-bit set of stat changes. Each test below checks one
					// bit: i % 2^k >= 2^(k-1) holds only when bit k-1 is set. For 'A' (10, binary
					// 1010) bits 1 and 3 are set, giving "Other Affected Stats: Shot speed is
					// lowered, Tears are disabled".
					int i = HexStringToInt(""+input[1]);
					if (i == 0)
						affectedStats = "";
					else
					{
						string stats = "Other Affected Stats: ";
						// affectedStats starts as the bare label so that each set bit can append
						// to it. The first test builds from stats, which holds the same label.
						affectedStats = stats;
						if (i%2 >= 1)
							affectedStats = stats + "Damage is maxed" + ", ";
						if (i%4 >= 2)
							affectedStats = affectedStats + "Shot speed is lowered" + ", ";
						if (i%8 >= 4)
							affectedStats = affectedStats + "Tears are decreased" + ", ";
						if (i%16 >= 8)
							affectedStats = affectedStats + "Tears are disabled" + ", ";
						// Drops the trailing ", ". i is non-zero and a single hex digit here, so
						// at least one of the four tests above added a stat.
						affectedStats = affectedStats.Substring(0, affectedStats.Length - 2) + "\r\n\r\n";
					}
					// Each count is a single base-32 digit, so each kind of heart ranges from 0 to
					// 31.
					int blueHearts = ThirtyTwoStringToInt(""+input[2]);
					int blackHearts = ThirtyTwoStringToInt(""+input[3]);
					// When both counts are zero, hearts is not written and keeps its earlier
					// value.
					if (blueHearts != 0 || blackHearts != 0)
					{
						string hrts = "Extra Hearts: ";
						hearts = hrts;
						// " and " joins the two parts only when both counts are present. For blue
						// 3 and black 2 the line reads "Extra Hearts: 3 blue hearts and 2 black
						// hearts".
						if (blueHearts != 0)
						{
							hrts = hrts + blueHearts + " blue hearts";
							hearts = hrts;
							if (blackHearts != 0)
								hearts = hrts + " and ";
						}
						if (blackHearts != 0)
							hearts = hearts + blackHearts + " black hearts";
						hearts = hearts + "\r\n\r\n";
					}
					// The table is indexed directly by the decoded value, so entry 0 means no item
					// and the entries must stay in code order.
					string[] pocketItemNames = new string[70]
						{"No Item", "Random Tarot Card", "00 The Fool", "01 The Magician", "02 The High Priestess", "03 The Empress", "04 The Emperor", "05 The Hierophant", "06 The Lovers", "07 The Chariot",
							"08 Justice", "09 The Hermit", "10 Wheel of Fortune", "11 Strength", "12 The Hanged Man", "13 Death", "14 Temperance", "15 The Devil", "16 The Tower", "17 The Stars",
							"18 The Moon", "19 The Sun", "20 Judgement", "21 The World", "Two of Clubs", "Two of Diamonds", "Two of Spades", "Two of Hearts", "Joker", "Hagalaz (Destruction)",
							"Jera (Abundance)", "Ehwaz (Passage)", "Dagaz (Purity)", "Ansuz (Vision)", "Perthro (Change)", "Berkano (Companionship)", "Algiz (Resistance)", "Chaos Card", "Credit Card", "Rules Card",
							"A Card Against Humanity", "Suicide King", "Bad Gas", "Bad Trip", "Balls of Steel", "Bombs are Key", "Explosive Diarrhea", "Full Health", "Health Down", "Health Up",
							"I Found Pills", "Puberty", "Pretty Fly", "Range Down", "Range Up", "Speed Down", "Speed Up", "Tears Down", "Tears Up", "Luck Down",
							"Luck Up", "Telepills", "48 Hour Energy!", "Hematemesis", "Paralysis", "I can see forever!", "Pheromones", "Amnesia", "Lemon Party", "R U A Wizard?"};
					// Each pocket item is a hex pair worth 0 to 255, but the table has 70 entries.
					// Codes must keep these values below 70, or the array lookup throws
					// IndexOutOfRangeException.
					int firstPocketItem = HexStringToInt(input.Substring(4, 2));
					int secondPocketItem = HexStringToInt(input.Substring(6, 2));
					// When both values are zero the field is not written. A zero in either slot
					// means that slot is empty, so a single item appears without " and ".
					if (firstPocketItem != 0 || secondPocketItem != 0)
					{
						string ut = "Starting Pocket Items: ";
						pocketItems = ut;
						if (firstPocketItem != 0)
						{
							// When both items are set, ut keeps the first name so that " and " and
							// the second name can follow it.
							ut = ut + pocketItemNames[firstPocketItem];
							pocketItems = ut;
							if (secondPocketItem != 0)
								pocketItems = ut + " and ";
						}
						if (secondPocketItem != 0)
							pocketItems = pocketItems + pocketItemNames[secondPocketItem];
						pocketItems = pocketItems + "\r\n\r\n";
					}
					// Same scheme as the pocket items: the decoded value is the index, and 0 means
					// no trinket.
					string[] trinketNames = new string[61]
						{"No Trinket", "Swallowed Penny", "Petrified Poop", "AAA Battery", "Broken Remote", "Purple Heart", "Broken Magnet", "Rosary Bead", "Cartridge", "Pulse Worm",
							"Wiggle Worm", "Ring Worm", "Flat Worm", "Store Credit", "Callus", "Lucky Rock", "Mom's Toenail", "Black Lipstick", "Bible Tract", "Paper Clip",
							"Monkey Paw", "Mysterious Paper", "Daemon's Tail", "Missing Poster", "Butt Penny", "Mysterious Candy", "Hook Worm", "Whip Worm", "Broken Ankh", "Fish Head",
							"Pinky Eye", "Push Pin", "Liberty Cap", "Umbilical Cord", "Child's Heart", "Curved Horn", "Rusted Key", "Goat Hoof", "Mom's Pearl", "Cancer",
							"Red Patch", "Match Stick", "Lucky Toe", "Cursed Skull", "Safety Cap", "Ace of Spades", "Isaac's Fork", "A Missing Page", "Bloody Penny", "Burnt Penny",
							"Flat Penny", "Counterfeit Penny", "Tick", "Isaac's Head", "Maggy's Faith", "Judas' Tongue", "???'s Soul", "Samson's Lock", "Cain's Eye", "Eve's Bird Foot",
							"The Left Hand"};
					// Trinket values must stay below 61, the table size, for the same lookup
					// reason as the pocket items.
					int firstTrinket = HexStringToInt(input.Substring(8, 2));
					int secondTrinket = HexStringToInt(input.Substring(10, 2));
					if (firstTrinket != 0 || secondTrinket != 0)
					{
						string ut = "Starting Trinkets: ";
						trinkets = ut;
						if (firstTrinket != 0)
						{
							ut = ut + trinketNames[firstTrinket];
							trinkets = ut;
							if (secondTrinket != 0)
								trinkets = ut + " and ";
						}
						if (secondTrinket != 0)
							trinkets = trinkets + trinketNames[secondTrinket];
						trinkets = trinkets + "\r\n\r\n";
					}
					// Hex digit 12 picks the goal. Values 12 to 15 match no case and leave goal
					// unchanged.
					switch(HexStringToInt(""+input[12]))
					{
						case 0: goal = "Challenge Goal: Basement/Cellar 1" + "\r\n\r\n";    break;
						case 1: goal = "Challenge Goal: Basement/Cellar 2" + "\r\n\r\n";    break;
						case 2: goal = "Challenge Goal: Caves/Catacombs 1" + "\r\n\r\n";    break;
						case 3: goal = "Challenge Goal: Caves/Catacombs 2" + "\r\n\r\n";    break;
						case 4: goal = "Challenge Goal: Depths/Necropolis 1" + "\r\n\r\n";    break;
						case 5: goal = "Challenge Goal: Mom" + "\r\n\r\n";    break;
						case 6: goal = "Challenge Goal: Womb/Utero 1" + "\r\n\r\n";    break;
						case 7: goal = "Challenge Goal: Mom's Heart/It Lives!" + "\r\n\r\n";    break;
						case 8: goal = "Challenge Goal: Isaac" + "\r\n\r\n";    break;
						case 9: goal = "Challenge Goal: Satan" + "\r\n\r\n";    break;
						case 10: goal = "Challenge Goal: ???" + "\r\n\r\n";    break;
						case 11: goal = "Challenge Goal: The Lamb" + "\r\n\r\n";    break;
					}
					// The curse digits hold a base-3 number with one trit per curse: 0 leaves the
					// curse alone, 1 marks it removed, and 2 adds it. i5 % 3^k >= 2·3^(k-1) holds
					// only when trit k-1 is 2. For hex "0B" (11 = 1·9 + 0·3 + 2), trit 0 is 2,
					// giving "Challenge Curses: Darkness". Trit 2 is 1, which the removed-curses
					// pass below reports as Lost.
					int i5 = HexStringToInt(input.Substring(13, 2));
					string curse = "Challenge Curses: ";
					curses = curse;
					// Tests trit 0; for 11, 11 % 3 is 2, so Darkness is added.
					if (i5%3 >= 2)
						curses = curse + "Darkness" + ", ";
					if (i5%9 >= 6)
						curses = curses + "Labyrinth" + ", ";
					if (i5%27 >= 18)
						curses = curses + "Lost" + ", ";
					if (i5%81 >= 54)
						curses = curses + "Unknown" + ", ";
					if (i5%243 >= 162)
						curses = curses + "Cursed" + ", ";
					// If no test added a curse, only the label is left, and the whole line is
					// cleared so no empty section appears.
					if (curses == curse)
						curses = "";
					else
					{
						curses = curses.Substring(0, curses.Length - 2) + "\r\n\r\n";
					}
					// Reads the same digits again to collect the curses marked with trit 1. i8
					// takes each lower slice in turn, and a slice value in [3^(k-1), 2·3^(k-1))
					// means trit k-1 is exactly 1.
					int i7 = HexStringToInt(input.Substring(13, 2));
					string removedCurses = "Removed Curses: ";
					cursesRemoved = removedCurses;
					// For trit 0 the range [1, 2) holds only the value 1.
					int i8 = i7%3;
					if (i8 >= 1 && i8 < 2)
						cursesRemoved = removedCurses + "Darkness" + ", ";
					i8 = i7%9;
					// For 11, 11 % 9 is 2, outside [3, 6), so Labyrinth is not marked as removed.
					if (i8 >= 3 && i8 < 6)
						cursesRemoved = cursesRemoved + "Labyrinth" + ", ";
					i8 = i7%27;
					// For 11, 11 % 27 is 11, inside [9, 18), so Lost is listed as removed.
					if (i8 >= 9 && i8 < 18)
						cursesRemoved = cursesRemoved + "Lost" + ", ";
					i8 = i7%81;
					if (i8 >= 27 && i8 < 54)
						cursesRemoved = cursesRemoved + "Unknown" + ", ";
					i8 = i7%243;
					if (i8 >= 81 && i8 < 162)
						cursesRemoved = cursesRemoved + "Cursed" + ", ";
					// As with the added curses, a line with no names is cleared.
					if (cursesRemoved == removedCurses)
						cursesRemoved = "";
					else
					{
						cursesRemoved = cursesRemoved.Substring(0, cursesRemoved.Length - 2) + "\r\n\r\n";
					}
					// Five hex digits form a bit set of removed room types, from bit 0 (Shops) to
					// bit 18 (Black Markets), tested the same way as the stat flags. For "00005"
					// bits 0 and 2 are set, giving "Removed Rooms: Shops, Treasure Rooms". A value
					// of zero clears the line.
					int i2 = HexStringToInt(input.Substring(15, 5));
					if (i2 == 0)
					{
						rooms = "";
					}
					else
					{
						string remove = "Removed Rooms: ";
						rooms = remove;
						if (i2%2 >= 1)
							rooms = remove + "Shops" + ", ";
						if (i2%4 >= 2)
							rooms = rooms + "I AM ERROR Rooms" + ", ";
						if (i2%8 >= 4)
							rooms = rooms + "Treasure Rooms" + ", ";
						if (i2%16 >= 8)
							rooms = rooms + "Miniboss Rooms" + ", ";
						if (i2%32 >= 16)
							rooms = rooms + "Secret Rooms" + ", ";
						if (i2%64 >= 32)
							rooms = rooms + "Super Secret Rooms" + ", ";
						if (i2%128 >= 64)
							rooms = rooms + "Arcades" + ", ";
						if (i2%256 >= 128)
							rooms = rooms + "Curse Rooms" + ", ";
						if (i2%512 >= 256)
							rooms = rooms + "Challenge Rooms" + ", ";
						if (i2%1024 >= 512)
							rooms = rooms + "Libraries" + ", ";
						if (i2%2048 >= 1024)
							rooms = rooms + "Sacrifice Rooms" + ", ";
						if (i2%4096 >= 2048)
							rooms = rooms + "Devil Rooms" + ", ";
						if (i2%8192 >= 4096)
							rooms = rooms + "Angel Rooms" + ", ";
						if (i2%16384 >= 8192)
							rooms = rooms + "Crawlspaces" + ", ";
						if (i2%32768 >= 16384)
							rooms = rooms + "Bossrush Rooms" + ", ";
						if (i2%65536 >= 32768)
							rooms = rooms + "Bedrooms" + ", ";
						if (i2%131072 >= 65536)
							rooms = rooms + "Vaults" + ", ";
						if (i2%262144 >= 131072)
							rooms = rooms + "Dice Rooms" + ", ";
						if (i2%524288 >= 262144)
							rooms = rooms + "Black Markets" + ", ";
						rooms = rooms.Substring(0, rooms.Length - 2) + "\r\n\r\n";
					}
				}
			}
			else if (version == "1.1")
			{
				// Version "1.1" needs 21 characters; the extra one widens the curse field to three
				// hex digits.
				if (input.Length != 21)
				{
					character = "Error\r\n\r\n";
					isValid = false;
				}
				else
				{
					// Positions 0 to 12 decode exactly as in the "1.0" branch; only the curse and
					// room fields differ below.
					switch(HexStringToInt(""+input[0]))
					{
						case 0: character = "Challenge Character: Isaac" + "\r\n\r\n";    break;
						case 1: character = "Challenge Character: Maggie" + "\r\n\r\n";    break;
						case 2: character = "Challenge Character: Cain" + "\r\n\r\n";    break;
						case 3: character = "Challenge Character: Judas" + "\r\n\r\n";    break;
						case 4: character = "Challenge Character: Blue Baby" + "\r\n\r\n";    break;
						case 5: character = "Challenge Character: Eve" + "\r\n\r\n";    break;
						case 6: character = "Challenge Character: Samson" + "\r\n\r\n";    break;
						case 7: character = "Challenge Character: Azazel" + "\r\n\r\n";    break;
						case 8: character = "Challenge Character: Lazarus" + "\r\n\r\n";    break;
						case 9: character = "Challenge Character: Eden" + "\r\n\r\n";    break;
						case 10: character = "Challenge Character: The Lost" + "\r\n\r\n";    break;
						case 11: character = "Challenge Character: Bloody Lazarus" + "\r\n\r\n";    break;
						case 12: character = "Challenge Character: Black Judas" + "\r\n\r\n";    break;
					}
					int i = HexStringToInt(""+input[1]);
					if (i == 0)
						affectedStats = "";
					else
					{
						string stats = "Other Affected Stats: ";
						affectedStats = stats;
						if (i%2 >= 1)
							affectedStats = stats + "Damage is maxed" + ", ";
						if (i%4 >= 2)
							affectedStats = affectedStats + "Shot speed is lowered" + ", ";
						if (i%8 >= 4)
							affectedStats = affectedStats + "Tears are decreased" + ", ";
						if (i%16 >= 8)
							affectedStats = affectedStats + "Tears are disabled" + ", ";
						affectedStats = affectedStats.Substring(0, affectedStats.Length - 2) + "\r\n\r\n";
					}
					int blueHearts = ThirtyTwoStringToInt(""+input[2]);
					int blackHearts = ThirtyTwoStringToInt(""+input[3]);
					if (blueHearts != 0 || blackHearts != 0)
					{
						string hrts = "Extra Hearts: ";
						hearts = hrts;
						if (blueHearts != 0)
						{
							hrts = hrts + blueHearts + " blue hearts";
							hearts = hrts;
							if (blackHearts != 0)
								hearts = hrts + " and ";
						}
						if (blackHearts != 0)
							hearts = hearts + blackHearts + " black hearts";
						hearts = hearts + "\r\n\r\n";
					}
					string[] pocketItemNames = new string[70]
						{"No Item", "Random Tarot Card", "00 The Fool", "01 The Magician", "02 The High Priestess", "03 The Empress", "04 The Emperor", "05 The Hierophant", "06 The Lovers", "07 The Chariot",
							"08 Justice", "09 The Hermit", "10 Wheel of Fortune", "11 Strength", "12 The Hanged Man", "13 Death", "14 Temperance", "15 The Devil", "16 The Tower", "17 The Stars",
							"18 The Moon", "19 The Sun", "20 Judgement", "21 The World", "Two of Clubs", "Two of Diamonds", "Two of Spades", "Two of Hearts", "Joker", "Hagalaz (Destruction)",
							"Jera (Abundance)", "Ehwaz (Passage)", "Dagaz (Purity)", "Ansuz (Vision)", "Perthro (Change)", "Berkano (Companionship)", "Algiz (Resistance)", "Chaos Card", "Credit Card", "Rules Card",
							"A Card Against Humanity", "Suicide King", "Bad Gas", "Bad Trip", "Balls of Steel", "Bombs are Key", "Explosive Diarrhea", "Full Health", "Health Down", "Health Up",
							"I Found Pills", "Puberty", "Pretty Fly", "Range Down", "Range Up", "Speed Down", "Speed Up", "Tears Down", "Tears Up", "Luck Down",
							"Luck Up", "Telepills", "48 Hour Energy!", "Hematemesis", "Paralysis", "I can see forever!", "Pheromones", "Amnesia", "Lemon Party", "R U A Wizard?"};
					int firstPocketItem = HexStringToInt(input.Substring(4, 2));
					int secondPocketItem = HexStringToInt(input.Substring(6, 2));
					if (firstPocketItem != 0 || secondPocketItem != 0)
					{
						string ut = "Starting Pocket Items: ";
						pocketItems = ut;
						if (firstPocketItem != 0)
						{
							ut = ut + pocketItemNames[firstPocketItem];
							pocketItems = ut;
							if (secondPocketItem != 0)
								pocketItems = ut + " and ";
						}
						if (secondPocketItem != 0)
							pocketItems = pocketItems + pocketItemNames[secondPocketItem];
						pocketItems = pocketItems + "\r\n\r\n";
					}
					string[] trinketNames = new string[61]
						{"No Trinket", "Swallowed Penny", "Petrified Poop", "AAA Battery", "Broken Remote", "Purple Heart", "Broken Magnet", "Rosary Bead", "Cartridge", "Pulse Worm",
							"Wiggle Worm", "Ring Worm", "Flat Worm", "Store Credit", "Callus", "Lucky Rock", "Mom's Toenail", "Black Lipstick", "Bible Tract", "Paper Clip",
							"Monkey Paw", "Mysterious Paper", "Daemon's Tail", "Missing Poster", "Butt Penny", "Mysterious Candy", "Hook Worm", "Whip Worm", "Broken Ankh", "Fish Head",
							"Pinky Eye", "Push Pin", "Liberty Cap", "Umbilical Cord", "Child's Heart", "Curved Horn", "Rusted Key", "Goat Hoof", "Mom's Pearl", "Cancer",
							"Red Patch", "Match Stick", "Lucky Toe", "Cursed Skull", "Safety Cap", "Ace of Spades", "Isaac's Fork", "A Missing Page", "Bloody Penny", "Burnt Penny",
							"Flat Penny", "Counterfeit Penny", "Tick", "Isaac's Head", "Maggy's Faith", "Judas' Tongue", "???'s Soul", "Samson's Lock", "Cain's Eye", "Eve's Bird Foot",
							"The Left Hand"};
					int firstTrinket = HexStringToInt(input.Substring(8, 2));
					int secondTrinket = HexStringToInt(input.Substring(10, 2));
					if (firstTrinket != 0 || secondTrinket != 0)
					{
						string ut = "Starting Trinkets: ";
						trinkets = ut;
						if (firstTrinket != 0)
						{
							ut = ut + trinketNames[firstTrinket];
							trinkets = ut;
							if (secondTrinket != 0)
								trinkets = ut + " and ";
						}
						if (secondTrinket != 0)
							trinkets = trinkets + trinketNames[secondTrinket];
						trinkets = trinkets + "\r\n\r\n";
					}
					switch(HexStringToInt(""+input[12]))
					{
						case 0: goal = "Challenge Goal: Basement/Cellar 1" + "\r\n\r\n";    break;
						case 1: goal = "Challenge Goal: Basement/Cellar 2" + "\r\n\r\n";    break;
						case 2: goal = "Challenge Goal: Caves/Catacombs 1" + "\r\n\r\n";    break;
						case 3: goal = "Challenge Goal: Caves/Catacombs 2" + "\r\n\r\n";    break;
						case 4: goal = "Challenge Goal: Depths/Necropolis 1" + "\r\n\r\n";    break;
						case 5: goal = "Challenge Goal: Mom" + "\r\n\r\n";    break;
						case 6: goal = "Challenge Goal: Womb/Utero 1" + "\r\n\r\n";    break;
						case 7: goal = "Challenge Goal: Mom's Heart/It Lives!" + "\r\n\r\n";    break;
						case 8: goal = "Challenge Goal: Isaac" + "\r\n\r\n";    break;
						case 9: goal = "Challenge Goal: Satan" + "\r\n\r\n";    break;
						case 10: goal = "Challenge Goal: ???" + "\r\n\r\n";    break;
						case 11: goal = "Challenge Goal: The Lamb" + "\r\n\r\n";    break;
					}
					// Three hex digits hold up to 4095, which covers seven trits (values up to
					// 2186) and adds Maze and Blind as trits 5 and 6. For hex "5B2" (1458 = 2·729)
					// only trit 6 is 2, so the line reads "Challenge Curses: Blind".
					int i5 = HexStringToInt(input.Substring(13, 3));
					string curse = "Challenge Curses: ";
					curses = curse;
					if (i5%3 >= 2)
						curses = curse + "Darkness" + ", ";
					if (i5%9 >= 6)
						curses = curses + "Labyrinth" + ", ";
					if (i5%27 >= 18)
						curses = curses + "Lost" + ", ";
					if (i5%81 >= 54)
						curses = curses + "Unknown" + ", ";
					if (i5%243 >= 162)
						curses = curses + "Cursed" + ", ";
					// Trit 5 is 2 when i5 % 729 is at least 486. Likewise, trit 6 is 2 when i5 %
					// 2187 is at least 1458.
					if (i5%729 >= 486)
					{
						curses = curses + "Maze, ";
					}
					if (i5%2187 >= 1458)
					{
						curses = curses + "Blind, ";
					}
					if (curses == curse)
						curses = "";
					else
					{
						curses = curses.Substring(0, curses.Length - 2) + "\r\n\r\n";
					}
					// Same removed-curse pass as in "1.0", extended by the two extra trits. For
					// hex "2D9" (729) only trit 6 is 1, giving "Removed Curses: Blind".
					int i7 = HexStringToInt(input.Substring(13, 3));
					string removedCurses = "Removed Curses: ";
					cursesRemoved = removedCurses;
					int i8 = i7%3;
					if (i8 >= 1 && i8 < 2)
						cursesRemoved = removedCurses + "Darkness" + ", ";
					i8 = i7%9;
					if (i8 >= 3 && i8 < 6)
						cursesRemoved = cursesRemoved + "Labyrinth" + ", ";
					i8 = i7%27;
					if (i8 >= 9 && i8 < 18)
						cursesRemoved = cursesRemoved + "Lost" + ", ";
					i8 = i7%81;
					if (i8 >= 27 && i8 < 54)
						cursesRemoved = cursesRemoved + "Unknown" + ", ";
					i8 = i7%243;
					if (i8 >= 81 && i8 < 162)
						cursesRemoved = cursesRemoved + "Cursed" + ", ";
					i8 = i7%729;
					if (i8 >= 243 && i8 < 486)
						cursesRemoved = cursesRemoved + "Maze, ";
					i8 = i7%2187;
					if (i8 >= 729 && i8 < 1458)
						cursesRemoved = cursesRemoved + "Blind, ";
					if (cursesRemoved == removedCurses)
						cursesRemoved = "";
					else
					{
						cursesRemoved = cursesRemoved.Substring(0, cursesRemoved.Length - 2) + "\r\n\r\n";
					}
					// Rooms start one position later than in "1.0" because the curse field grew by
					// a digit; the bit layout is unchanged.
					int i2 = HexStringToInt(input.Substring(16, 5));
					if (i2 == 0)
					{
						rooms = "";
					}
					else
					{
						string remove = "Removed Rooms: ";
						rooms = remove;
						if (i2%2 >= 1)
							rooms = remove + "Shops" + ", ";
						if (i2%4 >= 2)
							rooms = rooms + "I AM ERROR Rooms" + ", ";
						if (i2%8 >= 4)
							rooms = rooms + "Treasure Rooms" + ", ";
						if (i2%16 >= 8)
							rooms = rooms + "Miniboss Rooms" + ", ";
						if (i2%32 >= 16)
							rooms = rooms + "Secret Rooms" + ", ";
						if (i2%64 >= 32)
							rooms = rooms + "Super Secret Rooms" + ", ";
						if (i2%128 >= 64)
							rooms = rooms + "Arcades" + ", ";
						if (i2%256 >= 128)
							rooms = rooms + "Curse Rooms" + ", ";
						if (i2%512 >= 256)
							rooms = rooms + "Challenge Rooms" + ", ";
						if (i2%1024 >= 512)
							rooms = rooms + "Libraries" + ", ";
						if (i2%2048 >= 1024)
							rooms = rooms + "Sacrifice Rooms" + ", ";
						if (i2%4096 >= 2048)
							rooms = rooms + "Devil Rooms" + ", ";
						if (i2%8192 >= 4096)
							rooms = rooms + "Angel Rooms" + ", ";
						if (i2%16384 >= 8192)
							rooms = rooms + "Crawlspaces" + ", ";
						if (i2%32768 >= 16384)
							rooms = rooms + "Bossrush Rooms" + ", ";
						if (i2%65536 >= 32768)
							rooms = rooms + "Bedrooms" + ", ";
						if (i2%131072 >= 65536)
							rooms = rooms + "Vaults" + ", ";
						if (i2%262144 >= 131072)
							rooms = rooms + "Dice Rooms" + ", ";
						if (i2%524288 >= 262144)
							rooms = rooms + "Black Markets" + ", ";
						rooms = rooms.Substring(0, rooms.Length - 2) + "\r\n\r\n";
					}
				}
			}
			else
			{
				// Any version other than "1.0" or "1.1" is reported through character and isValid,
				// and nothing is decoded.
				character = "Error\r\n\r\n";
				isValid = false;
			}
		}
		/// <summary>
		/// Walks the string once, copying ordinary characters and replacing each backslash pair
		/// with the character it names. j always stays at i + 1, the character after the current
		/// one. For the characters a, \, n, b the result is a, newline, b: at the backslash j
		/// points at 'n', and both indices then step past it.
		/// </summary>
		public string ReliteralizeString(string str) //str has escape sequences that we need to unravel.
		{
			string returnStr = "";
			int i, j = 1;
			for (i=0; i<str.Length; i++)
			{
				if (str[i] == '\\') //if we encounter an escape character, we should try to determine what it is.
				{
					if (j == str.Length) //Avoids errors with malformed input.
						return "ERROR";
					if (str[j] == 'n') //Translate into the newline escape
						returnStr = returnStr + "\n";
					else if (str[j] == 't') //Translate into the tab escape
						returnStr = returnStr + "\t";
					else if (str[j] == 'v') //Translate into the vertical tab escape
						returnStr = returnStr + "\v";
					else if (str[j] == 'b') //Translate into the backspace escape
						returnStr = returnStr + "\b";
					else if (str[j] == 'r') //Translate into the carriage return escape
						returnStr = returnStr + "\r";
					else if (str[j] == 'f') //Translate into the form feed escape
						returnStr = returnStr + "\f";
					else if (str[j] == 'a') //Translate into the 'alert' escape
						returnStr = returnStr + "\a";
					else if (str[j] == '0') //Translate into the null escape
						returnStr = returnStr + "\0";
					else if (str[j] == '\\') //Translate into an escaped backslash.
						returnStr = returnStr + "\\";
					else if (str[j] == ':') //This is not an escape sequence; it's only to differentiate from '\\' notepad++ escape sequence.
						returnStr = returnStr + ":";
					else
					{
						return "ERROR"; //We need to return as soon as we find an error of this form.
					}
					// Consumes the escape letter so the loop does not copy it as a plain
					// character; j moves with i to keep j equal to i + 1.
					i++;
					j++;
				}
				else
				{
					returnStr = returnStr + str[i];
				}
				// Keeps j in step with the loop's own i++.
				j++;
			}
			// An "ERROR" result is an ordinary string, so callers embed it in their text as it is.
			return returnStr;
		}
		/// <summary>
		/// Maps one item ID, given as decimal text, to its name using a table of "ID:Name@number"
		/// entries.
		/// </summary>
		private string IDToItemName(string s)
		{
			//We hardcode the item names and IDs,
			//so we can convert item IDs into item names by (linear) searching.
			string[] nameAtIDArray = new string[341]
				{"1:Sad Onion@32",
				"2:The Inner Eye@2080",
				"3:Spoon Bender@1024",
				"4:Cricket's Head@272",
				"5:My Reflection@1408",
				"6:Number One@160",
				"7:Blood of the Martyr@16",
				"8:Brother Bobby@2686976",
				"9:Skatole@16809984",
				"10:Halo of Flies@17563656",
				"11:1up!@8192",
				"12:Magic Mushroom@214",
				"13:The Virus@262144",
				"14:Roid Rage@192",
				"15:<3@6",
				"16:Raw Liver@6",
				"17:Skeleton Key@131072",
				"18:A Dollar@131072",
				"19:Boom!@131072",
				"20:Transcendence@4096",
				"21:The Compass@1064960",
				"22:Lunch@6",
				"23:Dinner@6",
				"24:Dessert@6",
				"25:Breakfast@6",
				"26:Rotten Meat@6",
				"27:Wooden Spoon@64",
				"28:The Belt@64",
				"29:Mom's Underwear@128",
				"30:Mom's Heels@128",
				"31:Mom's Lipstick@128",
				"32:Wire Coat Hanger@32",
				"33:The Bible@5246977",
				"34:The Book of Belial@2097169",
				"35:The Necronomicon@2129921",
				"36:The Poop@65537",
				"37:Mr. Boom@65537",
				"38:Tammy's Head@1",
				"39:Mom's Bra@32769",
				"40:Kamikaze!@65537",
				"41:Mom's Pad@32769",
				"42:Bob's Rotten Head@65537",
				"44:Teleport!@16385",
				"45:Yum Heart@5",
				"46:Lucky Foot@512",
				"47:Doctor's Remote@65537",
				"48:Cupid's Arrow@1024",
				"49:Shoop da Whoop!@65537",
				"50:Steven@16",
				"51:Pentagram@2097168",
				"52:Dr. Fetus@2048",
				"53:Magneto@16384",
				"54:Treasure Map@1064960",
				"55:Mom's Eye@2048",
				"56:Lemon Mishap@65537",
				"57:Distant Admiration@17563648",
				"58:Book of Shadows@9",
				"60:The Ladder@1052672",
				"62:Charm of the Vampire@4",
				"63:The Battery@1064960",
				"64:Steam Sale@1064960",
				"65:Anarchist Cookbook@65537",
				"66:The Hourglass@32769",
				"67:Sister Maggy@2686976",
				"68:Technology@2048",
				"69:Chocolate Milk@2048",
				"70:Growth Hormones@80",
				"71:Mini Mush@192",
				"72:Rosary@4194308",
				"73:Cube of Meat@851976",
				"74:A Quarter@131072",
				"75:PHD@1064960",
				"76:X-Ray Vision@16384",
				"77:My Little Unicorn@262217",
				"78:Book of Revelations@5",
				"79:The Mark@2097236",
				"80:The Pact@2097204",
				"81:Dead Cat@10493952",
				"82:Lord of the Pit@2101248",
				"83:The Nail@2097237",
				"84:We Need To Go Deeper!@2162689",
				"85:Deck of Cards@1179649",
				"86:Monstro's Tooth@65537",
				"87:Loki's Horns@2048",
				"88:Little Chubby@524288",
				"89:Spider Bite@1024",
				"90:The Small Rock@16",
				"91:Spelunker Hat@16384",
				"92:Super Bandage@6",
				"93:The Gamekid@262145",
				"94:Sack of Pennies@655360",
				"95:Robo-Baby@589824",
				"96:Little C.H.A.D.@655360",
				"97:The Book of Sin@2228225",
				"98:The Relic@4849664",
				"99:Little Gish@589824",
				"100:Little Steven@589824",
				"101:The Halo@4194550",
				"102:Mom's Bottle of Pills@1179649",
				"103:The Common Cold@1024",
				"104:The Parasite@1024",
				"105:The D6@32769",
				"106:Mr. Mega@16384",
				"107:The Pinking Shears@524289",
				"108:The Wafer@4194312",
				"109:Money = Power@16",
				"110:Mom's Contacts@1024",
				"111:The Bean@65537",
				"112:Guardian Angel@4980744",
				"113:Demon Baby@2686976",
				"114:Mom's Knife@2099200",
				"115:Ouija Board@1024",
				"116:9 Volt@1064960",
				"117:Dead Bird@786432",
				"118:Brimstone@2099200",
				"119:Blood Bag@6",
				"120:Odd Mushroom (Small)@112",
				"121:Odd Mushroom (Big)@210",
				"122:Whore of Babylon@2097232",
				"123:Monster Manual@65537",
				"124:Dead Sea Scrolls@5226589",
				"125:Bobby-Bomb@16384",
				"126:Razor Blade@2097170",
				"127:Forget Me Now@32769",
				"128:Forever Alone@786432",
				"129:Bucket of Lard@70",
				"130:A Pony@266305",
				"131:Bomb Bag@655360",
				"132:A Lump of Coal@1040",
				"133:Guppy's Paw@10485765",
				"134:Guppy's Tail@10502144",
				"135:IV Bag@131073",
				"136:Best Friend@65537",
				"137:Remote Detonator@1196033",
				"138:Stigmata@22",
				"139:Mom's Purse@1064960",
				"140:Bob's Curse@147456",
				"141:Pageant Boy@131072",
				"142:Scapular@4194308",
				"143:Speed Ball@320",
				"144:Bum Friend@655360",
				"145:Guppy's Head@10551297",
				"146:Prayer Card@4194309",
				"147:Notched Axe@16385",
				"148:Infestation@16842752",
				"149:Ipecac@3072",
				"150:Tough Love@1024",
				"151:The Mulligan@16843776",
				"152:Technology 2@2064",
				"153:Mutant Spider@2080",
				"154:Chemical Peel@16",
				"155:The Peeper@524288",
				"156:Habit@5259264",
				"157:Bloody Lust@16",
				"158:Crystal Ball@147457",
				"159:Spirit of the Night@2102272",
				"160:Crack the Sky@65537",
				"161:Ankh@8192",
				"162:Celtic Cross@4194312",
				"163:Ghost Baby@2686976",
				"164:The Candle@1114113",
				"165:Cat-o-nine-tails@272",
				"166:D20@32769",
				"167:Harlequin Baby@589824",
				"168:Epic Fetus@2048",
				"169:Polyphemus@1072",
				"170:Daddy Longlegs@786432",
				"171:Spider Butt@32769",
				"172:Sacrificial Dagger@2883584",
				"173:Mitre@4227072",
				"174:Rainbow Buddy@589824",
				"175:Dad's Key@32769",
				"176:Stem Cells@262",
				"177:Portable Slot@1179649",
				"178:Holy Water@4784128",
				"179:Fate@4100",
				"180:The Black Bean@65536",
				"181:White Pony@331841",
				"182:Sacred Heart@4195766",
				"183:Tooth Picks@288",
				"184:Holy Grail@4198406",
				"185:Dead Dove@4199424",
				"186:Blood Rights@32769",
				"187:Guppy's Hairball@11272192",
				"188:Abel@589824",
				"189:SMB Super Fan@246",
				"190:Pyro@131072",
				"191:3 Dollar Bill@3504",
				"192:Telepathy for Dummies@1025",
				"193:MEAT!@22",
				"194:Magic 8 Ball@256",
				"195:Mom's Coin Purse@1179648",
				"196:Squeezy@131104",
				"197:Jesus Juice@144",
				"198:Box@131072",
				"199:Mom's Key@1212416",
				"200:Mom's Eyeshadow@1024",
				"201:Iron Bar@1040",
				"202:Midas' Touch@262144",
				"203:Humbling Bundle@1081344",
				"204:Fanny Pack@1179648",
				"205:Sharp Plug@1064960",
				"206:Guillotine@262192",
				"207:Ball of Bandanges@851968",
				"208:Champion Belt@1081360",
				"209:Butt Bombs@147456",
				"210:Gnawed Leaf@8",
				"211:Spiderbaby@65536",
				"212:Guppy's Collar@10493952",
				"213:Lost Contact@1280",
				"214:Anemic@65536",
				"215:Goat Head@2113536",
				"216:Ceremonial Robes@2097172",
				"217:Mom's Wig@65540",
				"218:Placenta@6",
				"219:Old Bandage@2",
				"220:Sad Bombs@196608",
				"221:Rubber Cement@1024",
				"222:Anti-Gravity@1056",
				"223:Pyromaniac@12",
				"224:Cricket's Body@1184",
				"225:Gimpy@2228224",
				"226:Black Lotus@6",
				"227:Piggy Bank@1179648",
				"228:Mom's Perfume@1056",
				"229:Monstro's Lung@2048",
				"230:Abaddon@2097236",
				"231:Ball of Tar@66560",
				"232:Stop Watch@1081344",
				"233:Tiny Planet@1152",
				"234:Infestation 2@65536",
				"236:E. Coli@262144",
				"237:Death's Touch@2098224",
				"238:Key Piece 1@557056",
				"239:Key Piece 2@557056",
				"240:Experimental Treatment@1014",
				"241:Contract from Below@2228224",
				"242:Infamy@8",
				"243:Trinity Shield@4718600",
				"244:Tech.5@2048",
				"245:20/20@2048",
				"246:Blue Map@1064960",
				"247:BFFS!@1064960",
				"248:Hive Mind@17858560",
				"249:There's Options@1081344",
				"250:BOGO Bombs@1179648",
				"251:Starter Deck@1196032",
				"252:Little Baggy@1196032",
				"253:Magic Scab@518",
				"254:Blood Clot@144",
				"255:Screw@288",
				"256:Hot Bombs@196608",
				"257:Fire Mind@1024",
				"258:Missing No.@16384",
				"259:Dark Matter@2098176",
				"260:Black Candle@1064964",
				"261:Proptosis@1040",
				"262:Missing Page 2@2129924",
				"264:Smart Fly@17563648",
				"265:Dry Baby@819208",
				"266:Juicy Sack@589824",
				"267:Robo-Baby 2.0@589824",
				"268:Rotten Baby@2686976",
				"269:Headless Baby@2686976",
				"270:Leech@786436",
				"271:Mystery Sack@655360",
				"272:BBF@17367040",
				"273:Bob's Brain@589824",
				"274:Best Bud@17563648",
				"275:Lil' Brimstone@2686976",
				"276:Isaac's Heart@524296",
				"277:Lil' Haunt@786432",
				"278:Dark Bum@2818048",
				"279:Big Fan@17563648",
				"280:Sissy Longlegs@589824",
				"281:Punching Bag@557056",
				"282:How to Jump@4097",
				"283:D100@49153",
				"284:D4@16385",
				"285:D10@32769",
				"286:Blank Card@1064961",
				"287:Book of Secrets@16385",
				"288:Box of Spiders@65537",
				"289:Red Candle@1114113",
				"290:The Jar@1179649",
				"291:Flush!@32769",
				"292:Satanic Bible@2097157",
				"293:Head of Krampus@65537",
				"294:Butter Bean@65537",
				"295:Magic Fingers@1081345",
				"296:Converter@1048579",
				"297:Pandora's Box@1179649",
				"298:Unicorn Stump@73",
				"299:Taurus@262216",
				"300:Aries@262208",
				"301:Cancer@12",
				"302:Leo@16384",
				"303:Virgo@49160",
				"304:Libra@131312",
				"305:Scorpio@1024",
				"306:Sagittarius@1088",
				"307:Capricorn@131318",
				"308:Aquarius@65536",
				"309:Pisces@1056",
				"310:Eve's Mascara@304",
				"311:Judas' Shadow@2105344",
				"312:Maggy's Bow@6",
				"313:Holy Mantle@4194312",
				"314:Thunder Thighs@16454",
				"315:Strange Attractor@1024",
				"316:Cursed Eye@18432",
				"317:Mysterious Liquid@1024",
				"318:Gemini@786432",
				"319:Cain's Other Eye@589824",
				"320:???'s Only Friend@17563648",
				"321:Samson's Chains@786432",
				"322:Mongo Baby@589824",
				"323:Isaac's Tears@65537",
				"324:Undefined@16385",
				"325:Scissors@16385",
				"326:Breath of Life@4194313",
				"327:The Polaroid@8",
				"328:The Negative@32768",
				"329:The Ludovico Technique@2048",
				"330:Soy Milk@48",
				"331:Godhead@4195760",
				"332:Lazarus' Rags@4202496",
				"333:The Mind@4210688",
				"334:The Body@4194310",
				"335:The Soul@4194316",
				"336:Dead Onion@1408",
				"337:Broken Watch@1081344",
				"338:The Boomerang@1114113",
				"339:Safety Pin@388",
				"340:Caffeine Pill@131136",
				"341:Torn Photo@288",
				"342:Blue Cap@294",
				"343:Latch Key@131588",
				"344:Match Book@131076",
				"345:Synthoil@144",
				"346:A Snack@6"};
			//Linear search through this array until we've found the right item.
			int i = 0;
			string next;
			int pos;
			for (i=0; i<nameAtIDArray.Length; i++)
			{
				next = nameAtIDArray[i];
				// Matches the ID text exactly, so "01" does not find item 1. IDs the table skips,
				// such as 43 or 59, fall through to the message below.
				if (next.Substring(0, next.IndexOf(':')) == s)
				{
					pos = next.IndexOf(':') + 1; //remove ID and colon.
					// For "2:The Inner Eye@2080", pos is 2 and '@' is at 15, so the 13 characters
					// taken are "The Inner Eye".
					return next.Substring(pos, next.IndexOf('@') - pos); //remove filter code and at symbol.
				}
			}
			//If it's not found, then it must not be in the version being used for reference.
			System.Windows.Forms.MessageBox.Show(
				"Unidentified item found in the challenge starting items." +
				"\nThere is most likely an error in a challenge code." + 
				"\nYou could also be using an outdated version of this program; ensure that you are using the latest version." + 
				"\nThe item will now be replaced with Breakfast." + 
				"\nItem ID of the unknown item: " + s, "Unidentified Item");
			// Once the message box is closed, the unknown ID gets the name "Breakfast", so the
			// item line is still built; isValid is left unchanged.
			return "Breakfast";
		}
		/// <summary>
		/// Parses the number after '@' in a table entry; for "1:Sad Onion@32" that is 32. int.Parse
		/// throws if that part is not a plain integer.
		/// </summary>
		private int getFilterCode(string str)
		{
			return int.Parse(str.Substring(str.IndexOf('@')+1));
		}
		/// <summary>
		/// Returns the text between the first ':' and the '@', the same slice IDToItemName returns
		/// for a match.
		/// </summary>
		private string getFilterName(string str)
		{
			int i = str.IndexOf(':')+1;
			return str.Substring(i, str.IndexOf('@') - i);
		}
		/// <summary>
		/// Returns the part before the first ':'; for "15:&lt;3@6" that is "15".
		/// </summary>
		private string getItemID(string str)
		{
			return str.Substring(0, str.IndexOf(':'));
		}

		/// <summary>
		/// Reads digits right to left, adding digit × 16^position to total. Only '1' to '9' and
		/// uppercase 'A' to 'F' add anything; '0', lowercase letters and any other character count
		/// as zero but still take a position. For "1A", 'A' adds 10 and then '1' adds 16, giving
		/// 26. Callers here pass at most five digits, well within int range.
		/// </summary>
		public int HexStringToInt(string s) //Converts a given hexadecimal string into an integer.
		{
			int total;
			int powerOf16 = 1;
			total = 0;
			if (s.Length == 0) //If s is an empty string, return 0.
				return 0;
			char ch;
			int i;
			if (s.Length-1 >= 0)
			{
				// Starts at the last character, the lowest place, and works toward the first.
				for (i=s.Length-1; i>=0; i--)
				{
					ch = s[i];
					if (ch == '1')
					{
						total = powerOf16 + total;
					}
					else if (ch == '2')
					{
						total = powerOf16*2 + total;
					}
					else if (ch == '3')
					{
						total = powerOf16*3 + total;
					}
					else if (ch == '4')
					{
						total = powerOf16*4 + total;
					}
					else if (ch == '5')
					{
						total = powerOf16*5 + total;
					}
					else if (ch == '6')
					{
						total = powerOf16*6 + total;
					}
					else if (ch == '7')
					{
						total = powerOf16*7 + total;
					}
					else if (ch == '8')
					{
						total = powerOf16*8 + total;
					}
					else if (ch == '9')
					{
						total = powerOf16*9 + total;
					}
					else if (ch == 'A')
					{
						total = powerOf16*10 + total;
					}
					else if (ch == 'B')
					{
						total = powerOf16*11 + total;
					}
					else if (ch == 'C')
					{
						total = powerOf16*12 + total;
					}
					else if (ch == 'D')
					{
						total = powerOf16*13 + total;
					}
					else if (ch == 'E')
					{
						total = powerOf16*14 + total;
					}
					else if (ch == 'F')
					{
						total = powerOf16*15 + total;
					}
					// Moves to the next place value after every character, whether or not that
					// character added to total.
					powerOf16 = powerOf16*16;
				}
			}
			return total;
		}
		/// <summary>
		/// Same right-to-left scheme in base 32, with '0' to '9' and then uppercase 'A' to 'V'
		/// standing for 10 to 31. For "1V" the result is 31 + 32 = 63. An empty string skips the
		/// loop and returns 0, and unknown characters count as zero.
		/// </summary>
		public int ThirtyTwoStringToInt(string s) //Converts a given base 32 string into an integer.
		{
			int total;
			int powerOf32 = 1;
			total = 0;
			char ch;
			int i;
			if (s.Length-1 >= 0)
			{
				for (i=s.Length-1; i>=0; i--)
				{
					ch = s[i];
					if (ch == '1')
					{
						total = powerOf32 + total;
					}
					else if (ch == '2')
					{
						total = powerOf32*2 + total;
					}
					else if (ch == '3')
					{
						total = powerOf32*3 + total;
					}
					else if (ch == '4')
					{
						total = powerOf32*4 + total;
					}
					else if (ch == '5')
					{
						total = powerOf32*5 + total;
					}
					else if (ch == '6')
					{
						total = powerOf32*6 + total;
					}
					else if (ch == '7')
					{
						total = powerOf32*7 + total;
					}
					else if (ch == '8')
					{
						total = powerOf32*8 + total;
					}
					else if (ch == '9')
					{
						total = powerOf32*9 + total;
					}
					else if (ch == 'A')
					{
						total = powerOf32*10 + total;
					}
					else if (ch == 'B')
					{
						total = powerOf32*11 + total;
					}
					else if (ch == 'C')
					{
						total = powerOf32*12 + total;
					}
					else if (ch == 'D')
					{
						total = powerOf32*13 + total;
					}
					else if (ch == 'E')
					{
						total = powerOf32*14 + total;
					}
					else if (ch == 'F')
					{
						total = powerOf32*15 + total;
					}
					else if (ch == 'G')
					{
						total = powerOf32*16 + total;
					}
					else if (ch == 'H')
					{
						total = powerOf32*17 + total;
					}
					else if (ch == 'I')
					{
						total = powerOf32*18 + total;
					}
					else if (ch == 'J')
					{
						total = powerOf32*19 + total;
					}
					else if (ch == 'K')
					{
						total = powerOf32*20 + total;
					}
					else if (ch == 'L')
					{
						total = powerOf32*21 + total;
					}
					else if (ch == 'M')
					{
						total = powerOf32*22 + total;
					}
					else if (ch == 'N')
					{
						total = powerOf32*23 + total;
					}
					else if (ch == 'O')
					{
						total = powerOf32*24 + total;
					}
					else if (ch == 'P')
					{
						total = powerOf32*25 + total;
					}
					else if (ch == 'Q')
					{
						total = powerOf32*26 + total;
					}
					else if (ch == 'R')
					{
						total = powerOf32*27 + total;
					}
					else if (ch == 'S')
					{
						total = powerOf32*28 + total;
					}
					else if (ch == 'T')
					{
						total = powerOf32*29 + total;
					}
					else if (ch == 'U')
					{
						total = powerOf32*30 + total;
					}
					else if (ch == 'V')
					{
						total = powerOf32*31 + total;
					}
					powerOf32 = powerOf32*32;
				}
			}
			return total;
		}
	}
}
