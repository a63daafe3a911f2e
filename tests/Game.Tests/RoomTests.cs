/*
 * Checks moving between rooms with the GameManagers buttons and the Escape key. Each button must
 * show its room and hide the living room. The living room comes last in the list, so the loop ends
 * where it started and the hide check is skipped for it. The Escape tests hold the key through
 * Engine for whole frames, then check panels and the log.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RoomTests
{
    [Fact]
    public void EachRoomButtonOpensItsRoom()
    {
        using (World w = new World())
        {
            RoomManager r = Managers.Room;
            var rooms = new (string, GameObject)[]
            {
                ("goToKitchen", r.Kitchen), ("goToWC", r.WC), ("goToBedRoom", r.BedRoom),
                ("goToSupermarket", r.Supermarket), ("gotoSettings", r.SettingsSoba),
                ("gotoMiniGames", r.MiniGamesSoba), ("goToPresvlacenje", r.Presvlacenje1),
                ("gotoWcShower", r.ShowerWc), ("gotoHalloween", r.Halloween), ("goToLivingRoom", r.livingRoom)
            };
            foreach (var (button, room) in rooms)
            {
                w.Run("press GameManagers " + button);
                Assert.True(room.activeInHierarchy, button);
                if (room != r.livingRoom) Assert.False(r.livingRoom.activeInHierarchy, button);
            }
        }
    }

    [Fact]
    public void EscapeInTheLivingRoomOpensTheQuitPanel()
    {
        using (World w = new World())
        {
            // In the living room Escape opens the quit panel, and NoQuit closes it without leaving
            // the room.
            w.Do("key Escape", "wait 1");
            Assert.True(Managers.Room.QuitPanel.activeInHierarchy);
            w.Run("press GameManagers NoQuit");
            Assert.False(Managers.Room.QuitPanel.activeInHierarchy);
            Assert.True(Managers.Room.livingRoom.activeInHierarchy);
        }
    }

    [Fact]
    public void EscapeFromTheSupermarketGoesBackToTheKitchen()
    {
        using (World w = new World())
        {
            w.Do("press GameManagers goToKitchen", "press GameManagers goToSupermarket");
            w.TakeLog();
            // The back key stays down for a few frames: one press goes back once.
            Engine.SetKey(KeyCode.Escape, true);
            // The key is held for four frames, but the room must change only once, not once per
            // frame.
            for (int i = 0; i < 4; i++) Engine.Step();
            Engine.SetKey(KeyCode.Escape, false);
            w.Wait(1);
            Assert.True(Managers.Room.Kitchen.activeInHierarchy);
            Assert.False(Managers.Room.Supermarket.activeInHierarchy);
            // Exactly one interstitial request is logged for the single back step.
            Assert.Single(Regex.Matches(w.TakeLog(), "interstitial KujnaLok"));
        }
    }
}
