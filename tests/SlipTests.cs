/*
 * Covers two follow-up cases: a magnet picked up again after its 4 s run shows its slot and
 * overlay again, and the title road lays its last easy tile.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SlipTests : Play
{
    [Fact]
    public void APowerUpPickedAgainAfterItRanOutShowsItsSlotAgain()
    {
        DriveInLeftLane();
        PickUp(PICKABLE.MAGNET);
        Assert.True(Shown("PowerupSlot1") && Shown("MagnetOverlay"));
        Do("wait 4");
        Assert.False(Shown("PowerupSlot1") || Shown("MagnetOverlay"));

        PickUp(PICKABLE.MAGNET);
        Assert.True(Shown("PowerupSlot1") && Shown("MagnetOverlay"));
        Assert.Equal("magnet", Image("PowerupSlot1").sprite.name);
    }

    [Fact]
    public void TheTitleRoadLaysItsLastEasyTileToo()
    {
        Do("wait 10");
        Assert.Contains("EasyTileB", Object.FindObjectsOfType<Tile>().Select(t => t.name));
    }
}
