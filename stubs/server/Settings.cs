// Stands in for the game server's operator settings: the events that are open, whether the ranked season has ended,
// and the test devices' accounts, read from a plain file (stubs/server/settings.txt, its format at its top).
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServerStub
{
    public partial class GameServer
    {
        /// <summary>The settings file beside this source file, which the host's server stand-in reads at its start.</summary>
        public static string SettingsFile { get { return Path.Combine(Path.GetDirectoryName(SourceFile()), "settings.txt"); } }

        /// <summary>The ranked season has ended: each player's next sync has the season to settle (canReceiveSeasonReward).</summary>
        public bool SeasonEnded;
        /// <summary>The players whose ended season was handed to QualifyingSeasonRewardDue.</summary>
        private readonly HashSet<int> m_seasonEndedFor = new HashSet<int>();
        /// <summary>Test devices: device id (the register's hardid) -> the user id its account gets.</summary>
        public readonly Dictionary<string, int> TestAccounts = new Dictionary<string, int>();

        /// <summary>The device id in a register's hardid (the client sends "&lt;device id&gt;_&lt;platform&gt;").</summary>
        public static string DeviceOf(string hardId)
        {
            int cut = (hardId ?? string.Empty).LastIndexOf('_');
            return cut < 0 ? hardId ?? string.Empty : hardId.Substring(0, cut);
        }

        /// <summary>Reads "name = value" lines; an unknown name is reported and skipped.</summary>
        public void LoadSettings(string path)
        {
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Split('#')[0].Trim();
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                string name = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                bool open = value == "open" || value == "true";
                switch (name)
                {
                    case "capsuleDraw": EggEventOpen = open; break;
                    case "petCapsuleDraw": EggBoxes.ForEach(b => { if (b.EggType == 2) b.Active = open; }); break;
                    case "weekendEvent": PointEvents.ForEach(e => { if (e.Id == 1) e.Active = open; }); break;
                    case "doubleEggEvent": PointEvents.ForEach(e => { if (e.Id == 2) e.Active = open; }); break;
                    case "eventShop": PointEvents.ForEach(e => e.ExchangeActive = open); break;
                    case "nianShou": NianShouActive = NianShouRewardActive = open; break;
                    case "holidayGift": ChristmasOpen = open; break;
                    case "trialCard": TrialCardActivity = open; break;
                    case "doubleRecharge": DoubleRecharge = open; break;
                    case "limitHero": LimitHeroToday = int.Parse(value); break;
                    case "seasonEnded": SeasonEnded = open; break;
                    case "testAccount":
                        string[] p = value.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        TestAccounts[p[0]] = int.Parse(p[1]);
                        break;
                    default: Console.Error.WriteLine("[server] " + path + ": unknown setting " + name); break;
                }
            }
        }
    }
}
