/*
 * Moves the difficulty marker with W and S, checking where it stops and which scene Return or
 * Backspace loads. The constructor gives a NanidoSentaku the marker as its nannido field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The difficulty select.</summary>
public class NannidoTests : Scene
{
    readonly GameObject marker;

    public NannidoTests()
    {
        marker = new GameObject("nannido");
        Host.Set(Make<NanidoSentaku>("NanidoSentaku"), "nannido", marker);
    }

    [Fact]
    public void CursorStopsAtTheTopAndBackspaceGoesToMenu()
    {
        Press(KeyCode.W);
        // At the top, W leaves the marker at y 2.0.
        Assert.Equal(2.0f, marker.transform.position.y);
        Host.Frame(KeyCode.Backspace);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CursorStopsAtTheBottomAndReturnLoadsTheRow()
    {
        Press(KeyCode.S, KeyCode.S, KeyCode.S, KeyCode.S);
        // Four S presses stop at -1.6. One W then goes up to -0.3, the row that loads Main4.
        Assert.Equal(-1.6f, marker.transform.position.y);
        Press(KeyCode.W);
        Assert.Equal(-0.3f, marker.transform.position.y);
        Host.Frame(KeyCode.Return);
        Assert.Equal("Main4", SceneManager.GetActiveScene().name);
    }
}
