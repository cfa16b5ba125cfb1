/*
 * Runs one text command against the live game, or prints a snapshot of it. Run splits the line
 * into words and switches on the first. Named objects come through Find, numbers through Number
 * and Argument, and some commands go to the host's input and clock. A missing word, an unknown
 * object or a bad number throws, and Run lets it through to its caller. State reads the game's
 * singletons and prints the score line, the panels in view, the ball and its holder, each active
 * character and whether music plays.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The player's commands, one a line: click OBJECT METHOD [ARG], press OBJECT, key KEYCODE,
    /// move OBJECT X Y, hit OBJECT MESSAGE OTHER, wait SECONDS, state. Objects are found by name
    /// among the active ones, as a player only reaches what is shown.
    /// </summary>
    public static class Commands
    {
        public static void Run(string line)
        {
            // Runs of spaces give no empty words, and a blank line gives none at all. A command
            // short of words, such as "click Ball", throws IndexOutOfRangeException on the missing
            // index.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                return;
            switch (w[0])
            {
                case "click":
                    // With no fourth word the message goes out with a null argument. Words past
                    // the fourth are ignored.
                    Find(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[3]) : null);
                    break;
                case "press":
                    Find(w[1]).GetComponent<Button>().onClick.Invoke();
                    break;
                case "key":
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // that KeyCode lacks.
                    Host.Press(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "move":
                    Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), 0);
                    break;
                case "hit":
                    Host.Hit(Find(w[1]), w[2], Find(w[3]));
                    break;
                case "wait":
                    Host.Wait(Number(w[1]));
                    break;
                case "state":
                    Console.Write(State());
                    break;
                default:
                    Console.WriteLine("unknown command: " + w[0]);
                    break;
            }
        }

        static GameObject Find(string name)
        {
            // A missing object becomes an ArgumentException whose message names it, instead of a
            // null reference further on.
            return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
        }

        static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        static object Argument(string text)
        {
            if (bool.TryParse(text, out bool flag))
                return flag;
            // Tried after bool, so "True" gives true, "1e2" gives 100f and "abc" stays a string.
            // NumberStyles.Float takes a sign, a point and an exponent, but no thousands
            // separator.
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
                return number;
            return text;
        }

        public static string State()
        {
            GameManager game = GameManager.Instance;
            GUIManager gui = GUIManager.Instance;
            var state = new StringBuilder();
            state.AppendLine(FormattableString.Invariant($"state {game.gamestate} mode {game.gamemode} score {game.scoreLeftTeam}-{game.scoreRightTeam} timeScale {Time.timeScale}"));

            var panels = new[] { "MainMenu", "GameHud", "Setting", "Pause", "ChoosePlayer" }.Where(name => GameObject.Find(name) != null).ToList();
            if (gui.choosePlayer.gameObject.activeInHierarchy)
                panels.Add("skin " + SkinManager.Instance.currentSkin + ": " + string.Join(" ", new[] { "BtnPlay", "BtnWatchVideo", "BtnLocked" }.Where(name => GameObject.Find(name) != null)));
            // Scene places the game over panel at y 700, so any lower y means it has moved in. The
            // winner is Left when the leftWin image is active.
            if (gui.gameover.thisTransform.localPosition.y < 700)
                panels.Add("GameOver (winner " + (gui.gameover.leftWin.gameObject.activeSelf ? "Left" : "Right") + ")");
            if (GameObject.Find("PromoPopup") != null)
                panels.Add(FormattableString.Invariant($"Promotion (alpha {Promotion.Instance.popupCanvasGroup.alpha:0.00})"));
            // Scene parks textAnim at y 600, so a lower y means the goal or out-of-bound text is
            // showing.
            if (gui.gamehud.gameObject.activeInHierarchy && gui.gamehud.textAnim.localPosition.y < 600)
                panels.Add("text " + (gui.gamehud.goal.gameObject.activeSelf ? "Goal" : "OutOfBound"));
            state.AppendLine("panels: " + string.Join(", ", panels));

            Ball ball = game.currentBall;
            Character[] characters = { game.characterL1, game.characterL2, game.characterR1, game.characterR2 };
            if (ball != null)
            {
                // A holder is the first character, in L1, L2, R1, R2 order, that has the ball
                // while the ball is being caught by that character's team.
                Character holder = characters.FirstOrDefault(c => c.hasBall && ball.inCatching && c.team == ball.teamCatching);
                state.AppendLine($"ball: {ball.transform.position} velocity {ball.GetComponent<Rigidbody2D>().velocity}" + (holder == null ? "" : " held by " + holder.name));
            }
            foreach (Character c in characters.Where(c => c.gameObject.activeSelf))
                state.AppendLine($"{c.name}: {(c.isAI ? "AI" : "player")}, {(c.grounded ? "grounded" : "in the air")}, velocity {c.thisRigidbody.velocity}");
            state.AppendLine("music: " + (SoundManager.Instance.mMusicSource.isPlaying ? "playing" : "stopped"));
            return state.ToString();
        }
    }
}
