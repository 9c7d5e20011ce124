/*
 * Builds a per-level lookup table when Unity wakes the component. Awake appends exactly one value
 * per level to each of five parallel UnityScript Arrays, so one index in levelnames,
 * levelchallengetime and the three levelchallengenumber arrays describes one level. The
 * constructor must have created those arrays before Awake pushes into them. Other scripts should
 * read the table only after this component's Awake has run, because before that the arrays are
 * empty. Values are stored as boxed objects, so readers must cast names back to string and the
 * numbers back to int.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Serializable MonoBehaviour that works as a data holder. It has no behaviour of its own beyond
/// filling its public arrays once in Awake. Every field is public, so any component holding a
/// reference can read or change the arrays directly. Nothing here checks that callers keep the
/// arrays the same length.
/// </summary>
[System.Serializable]
public class LevelTitles : MonoBehaviour
{
	/// <summary>
	/// Display title for each level, indexed by level position. Index 0 holds "1" and index 1 holds
	/// "Gluddlesson 1". After Awake it has 116 entries, indices 0 to 115. The same title can appear
	/// at more than one index, so a title alone does not identify a level.
	/// </summary>
	public Array levelnames;

	/// <summary>
	/// Challenge time value for each level, at the same index as its name in levelnames. Awake
	/// pushes values from 4 up to 420. For example, index 3 ("The Observers") holds 10.
	/// </summary>
	public Array levelchallengetime;

	/// <summary>
	/// Highest of three challenge thresholds per level, aligned by index with levelnames. In every
	/// entry Awake pushes, levelchallengenumber1 is greater than levelchallengenumber2, which is
	/// greater than levelchallengenumber3. For example, index 22 ("The Obelisk") holds 11, 9 and 6.
	/// Code comparing a count against these tiers can rely on that ordering as long as the table
	/// keeps it.
	/// </summary>
	public Array levelchallengenumber1;

	/// <summary>
	/// Middle challenge threshold per level. By index it always lies strictly between the values in
	/// levelchallengenumber1 and levelchallengenumber3 for the same entry.
	/// </summary>
	public Array levelchallengenumber2;

	/// <summary>
	/// Lowest challenge threshold per level. The smallest value pushed is 1 and the largest is 15,
	/// at index 83 ("The Grand Finale").
	/// </summary>
	public Array levelchallengenumber3;

	public Array levelbackground;

	public Array leveltoelies;

	/// <summary>
	/// Creates every array as an empty UnityScript Array when the component is instantiated. Awake
	/// pushes into them without any null check, so these assignments must happen first. Unity calls
	/// Awake once per component instance, and each instance gets its own fresh arrays. If Awake
	/// were invoked again by hand, every level would be appended a second time and indices past 115
	/// would repeat the table.
	/// </summary>
	public LevelTitles()
	{
		// A new Array starts with Length 0. Push appends at the end, so the position of each Push
		// call in Awake decides the level index it lands at.
		this.levelnames = new Array();
		this.levelchallengetime = new Array();
		this.levelchallengenumber1 = new Array();
		this.levelchallengenumber2 = new Array();
		this.levelchallengenumber3 = new Array();
		this.levelbackground = new Array();
		this.leveltoelies = new Array();
	}

	/// <summary>
	/// Fills the five arrays in one fixed sequence of five Push calls per level: name, time, then
	/// number1, number2 and number3. Each block of five lines adds exactly one element to each
	/// array. That keeps all five Length values equal after every block, ending at 116. Inserting,
	/// removing or reordering a level means changing all five lines together. Otherwise every later
	/// level would be paired with another level's values. Awake runs before Start, so components
	/// that read these arrays in Start see the full table.
	/// </summary>
	public virtual void Awake()
	{
		// Index 0. Its name is the string "1", not a lesson title, and it shares its values (4, 3,
		// 2, 1) with the first lessons.
		this.levelnames.Push("1");
		this.levelchallengetime.Push(4);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		// Index 1. Each time this title's block is pushed, the four numeric arrays advance to
		// length 2 alongside levelnames.
		this.levelnames.Push("Gluddlesson 1");
		this.levelchallengetime.Push(4);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Gluddlesson 2");
		this.levelchallengetime.Push(4);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		// Index 3. The time value jumps from 4 to 10 here while the thresholds stay at 3, 2 and 1.
		// Thresholds and time are set independently per level.
		this.levelnames.Push("The Observers");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Pinball");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Gluddlesson 3");
		this.levelchallengetime.Push(4);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Rainbow");
		this.levelchallengetime.Push(5);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Frowned Upon");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Gluddlesson 4");
		this.levelchallengetime.Push(4);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Private Property");
		this.levelchallengetime.Push(12);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Glare");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Shelter");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Looking Down");
		this.levelchallengetime.Push(5);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		// Index 13. This title and its values (30, 5, 3, 1) appear again at index 24. Both entries
		// hold identical data, but they remain separate positions in every array.
		this.levelnames.Push("Mind the gap");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(1);
		// Index 14. It repeats at index 26 with the same values (60, 6, 4, 2). Several other
		// titles repeat the same way with identical values: Leap Of Faith at 15 and 29, The Setup
		// at 16 and 36, Twin Tracking at 17 and 68, Growth Impedes Order at 18 and 67, Sneaky
		// Surveillance at 19 and 65, and Resilience at 20 and 45.
		this.levelnames.Push("Breakthrough");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Leap Of Faith");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("The Setup");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Twin Tracking");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Growth Impedes Order");
		this.levelchallengetime.Push(18);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Sneaky Surveillance");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Resilience");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		// Index 21. The name pushed is string.Empty, but the block still pushes a time and three
		// thresholds. This keeps every later level at the same index in all five arrays.
		this.levelnames.Push(string.Empty);
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		// Index 22. Its thresholds 11, 9 and 6 are far above the 3, 2, 1 pattern of the earlier
		// levels.
		this.levelnames.Push("The Obelisk");
		this.levelchallengetime.Push(45);
		this.levelchallengenumber1.Push(11);
		this.levelchallengenumber2.Push(9);
		this.levelchallengenumber3.Push(6);
		this.levelnames.Push("Hangover");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Mind the gap");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Down The Drain");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Breakthrough");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Airobed");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("EyeVoid");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Leap Of Faith");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Room Divider");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("The Contract");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(1);
		// Index 32. It has the largest time value up to this point (300) and thresholds of 20, 15
		// and 10.
		this.levelnames.Push("The Congregation");
		this.levelchallengetime.Push(300);
		this.levelchallengenumber1.Push(20);
		this.levelchallengenumber2.Push(15);
		this.levelchallengenumber3.Push(10);
		this.levelnames.Push("Take Direction");
		this.levelchallengetime.Push(59);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Spinball");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Be Secure");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("The Setup");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("ScareBear");
		this.levelchallengetime.Push(90);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(4);
		this.levelnames.Push("Eyes of Providence");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Transfer of Power");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("No Strings Attached");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Bonjour Moustache");
		this.levelchallengetime.Push(120);
		this.levelchallengenumber1.Push(9);
		this.levelchallengenumber2.Push(7);
		this.levelchallengenumber3.Push(5);
		this.levelnames.Push("Attraction");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Paradox in Rocks");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Think Different");
		this.levelchallengetime.Push(45);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Resilience");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Sisyphean Challenge");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Oppositions");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(4);
		this.levelnames.Push("Private Entry");
		this.levelchallengetime.Push(25);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Recycle");
		this.levelchallengetime.Push(45);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Fundamentally Unstable");
		this.levelchallengetime.Push(90);
		this.levelchallengenumber1.Push(13);
		this.levelchallengenumber2.Push(10);
		this.levelchallengenumber3.Push(7);
		this.levelnames.Push("Break Everything");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("The Bar");
		this.levelchallengetime.Push(240);
		this.levelchallengenumber1.Push(15);
		this.levelchallengenumber2.Push(10);
		this.levelchallengenumber3.Push(5);
		this.levelnames.Push("George Oiwell");
		this.levelchallengetime.Push(90);
		this.levelchallengenumber1.Push(8);
		this.levelchallengenumber2.Push(6);
		this.levelchallengenumber3.Push(4);
		this.levelnames.Push("Bring Down the System");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Smirk");
		this.levelchallengetime.Push(45);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Wrecking Ball");
		this.levelchallengetime.Push(240);
		this.levelchallengenumber1.Push(9);
		this.levelchallengenumber2.Push(6);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Shrapnell");
		this.levelchallengetime.Push(120);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("On the Air");
		this.levelchallengetime.Push(25);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Pushed Around");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Social Platform");
		this.levelchallengetime.Push(210);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("The Committee");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Pillars of Privacy");
		this.levelchallengetime.Push(90);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(6);
		this.levelchallengenumber3.Push(5);
		this.levelnames.Push("Make Noise");
		this.levelchallengetime.Push(120);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		// Index 83. It holds the largest time value in the table (420) and the largest thresholds
		// (25, 20, 15).
		this.levelnames.Push("The Grand Finale");
		this.levelchallengetime.Push(420);
		this.levelchallengenumber1.Push(25);
		this.levelchallengenumber2.Push(20);
		this.levelchallengenumber3.Push(15);
		// Index 65. This is the second copy of the title first pushed at index 19, with the same
		// values 15, 4, 3, 2.
		this.levelnames.Push("Sneaky Surveillance");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Binding Obligatory");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Growth Impedes Order");
		this.levelchallengetime.Push(18);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Twin Tracking");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Bullseye Bridge");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("For Your Own Safety");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Abandon Your Views");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Eavesdropping");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Busybodies");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Stonewall");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(10);
		this.levelchallengenumber2.Push(6);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("The Repercussion of Chaos");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Changeover of Power");
		this.levelchallengetime.Push(25);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Friends");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("The Guidance");
		this.levelchallengetime.Push(50);
		this.levelchallengenumber1.Push(15);
		this.levelchallengenumber2.Push(10);
		this.levelchallengenumber3.Push(5);
		this.levelnames.Push("Double Agent");
		this.levelchallengetime.Push(15);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Prying Prey");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Spectacle");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Rapid Spy Movement");
		this.levelchallengetime.Push(45);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Rubbernecking");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("All Eyes are Equal");
		this.levelchallengetime.Push(45);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Progress is an Illusion");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Stakeout");
		this.levelchallengetime.Push(150);
		this.levelchallengenumber1.Push(13);
		this.levelchallengenumber2.Push(10);
		this.levelchallengenumber3.Push(7);
		this.levelnames.Push("Self Regulation");
		this.levelchallengetime.Push(30);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Supervisionalism");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Trust the System");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Privacy is a Felony");
		this.levelchallengetime.Push(20);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Seal of Secrecy");
		this.levelchallengetime.Push(45);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Satellite Surveillance");
		this.levelchallengetime.Push(60);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Freedom through Openness");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Buggy Bulldogs");
		this.levelchallengetime.Push(120);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Like Clockwork");
		this.levelchallengetime.Push(90);
		this.levelchallengenumber1.Push(12);
		this.levelchallengenumber2.Push(8);
		this.levelchallengenumber3.Push(4);
		this.levelnames.Push("A Vision of the Future");
		this.levelchallengetime.Push(80);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("The Right to be Forgotten");
		this.levelchallengetime.Push(90);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		// Indices 98 through 111 all push a time value of 180. Only their thresholds differ from
		// one level to the next, for example 7, 4, 1 here and 8, 6, 4 at indices 101 and 102.
		this.levelnames.Push("Don't be Evil");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Backdoor");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(7);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Differentials");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Codelock");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(8);
		this.levelchallengenumber2.Push(6);
		this.levelchallengenumber3.Push(4);
		this.levelnames.Push("When The Ball Drops");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(8);
		this.levelchallengenumber2.Push(6);
		this.levelchallengenumber3.Push(4);
		this.levelnames.Push("Growth");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Open Sesame");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(5);
		this.levelchallengenumber3.Push(4);
		this.levelnames.Push("Sockets");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(3);
		this.levelnames.Push("Little Sister");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("The Court");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(6);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Apple For An Eye");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Overseer");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(4);
		this.levelchallengenumber2.Push(3);
		this.levelchallengenumber3.Push(2);
		this.levelnames.Push("Spy In Space");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Elevation");
		this.levelchallengetime.Push(180);
		this.levelchallengenumber1.Push(5);
		this.levelchallengenumber2.Push(4);
		this.levelchallengenumber3.Push(3);
		// Indices 112 to 115 push the same title and the same values (10, 3, 2, 1) four times in a
		// row. The final Push leaves each of the five arrays at Length 116.
		this.levelnames.Push("Oi! Congratulations!");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Oi! Congratulations!");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Oi! Congratulations!");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
		this.levelnames.Push("Oi! Congratulations!");
		this.levelchallengetime.Push(10);
		this.levelchallengenumber1.Push(3);
		this.levelchallengenumber2.Push(2);
		this.levelchallengenumber3.Push(1);
	}

	/// <summary>
	/// Empty. All of the table is built in Awake, so calling Main adds nothing to the arrays.
	/// </summary>
	public virtual void Main()
	{
	}
}
