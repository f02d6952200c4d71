// Stands in for the game server's side of a hero's death in a battle room: a hero with no HP left (Hero.Hp) is out of
// the room's snapshots (the client sees its own hero gone and opens the revive panel) until it respawns with full HP
// RespawnDelay ms later (not in a battle royale); the client shows it again only after a revive (diamonds, coins or a
// video) or, in timed modes, after its death countdown.
using System.Collections.Generic;

namespace GameServerStub
{
    public partial class GameServer
    {
        /// <summary>Milliseconds a dead hero stays out of the room.</summary>
        public int RespawnDelay = 1000;

        private readonly Dictionary<Hero, long> m_deadSince = new Dictionary<Hero, long>();

        /// <summary>Whether the hero is dead now (under Lock); a hero dead for RespawnDelay respawns.</summary>
        public bool IsDead(Hero hero)
        {
            if (hero.Hp > 0)
            {
                m_deadSince.Remove(hero);
                return false;
            }
            if (RoyalePlace.ContainsKey(hero.EntityId)) return true;   // out of a battle royale for good (BattleRoyale.cs)
            long since;
            if (!m_deadSince.TryGetValue(hero, out since)) m_deadSince[hero] = since = NowMs();
            if (NowMs() - since < RespawnDelay) return true;
            m_deadSince.Remove(hero);
            hero.Hp = hero.HpMax;
            return false;
        }
    }
}
