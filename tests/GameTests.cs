/*
 * Runs Program.Main on a scripted console input and checks its report lines, with Play swapping
 * Console in and out. Asserts made after Play read the static scene that the last input line left
 * behind.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    static string Play(string lines)
    {
        var output = new System.IO.StringWriter();
        System.Console.SetIn(new System.IO.StringReader(lines));
        System.Console.SetOut(output);
        Program.Main();
        return output.ToString();
    }

    [Fact]
    public void MenuHelpAndQuit() =>
        Assert.Equal("scene 0 | New Game | Quit\nscene 2\nscene 0\nscene 0\n", Play("0 0 0 1\nonClickHelp\nonClickMainMenu\nonClickQuit\nonClickNewGame\n"));

    [Fact]
    public void DriveAndCamera()
    {
        var output = Play("onClickNewGame\n0 1 0 50\n1 0 0 50\n0 1 0 50\n0 0 0 100\n0 -1 0 50\n");
        // The camera is expected at the tank's position plus (0, 5, -8), the offset Program gives
        // it from the tank's start.
        Assert.Contains("tank (5.0, 0.0, 5.0) | camera (5.0, 5.0, -3.0)", output);
        Assert.EndsWith("tank (0.0, 0.0, 5.0) | camera (0.9, 5.0, -3.0) | bullets 0\n", output);
        Assert.All(new[] { "Gold", "Enemy" }, tag => Assert.NotEqual(0, GameObject.FindWithTag(tag).transform.eulerAngles.y));
    }

    [Fact]
    public void FireOneBulletAPress() =>
        Assert.Matches("bullets 1\n.*bullets 1\n.*bullets 2\n.*bullets 0\n$", Play("onClickNewGame\n1 0 0 100\n0 0 1 5\n0 0 0 1\n0 0 1 1\n0 0 0 100\n"));

    [Fact]
    public void GoldWinsAndTheMenuIsBack()
    {
        var output = Play("onClickNewGame\n0 1 0 100\n0 1 0 111\n0 0 0 240\n0 0 0 20\n");
        Assert.Contains("Gold: 9 / 20", output);
        Assert.Matches("scene 1 \\| Congratulations!\n You Won! .*\nscene 0 \\| New Game", output);
    }

    [Fact]
    public void EnemiesCostHealthUntilLost()
    {
        // FindWithTag sees only active objects, so null means no active Enemy is left.
        var output = Play("onClickNewGame\n0 0 0 1000\n0 0 0 7000\n");
        Assert.Contains("| HP: 88 |", output);
        Assert.Contains("scene 1 | Game Over.\nYou Lost. | tank", output);
        Assert.Null(GameObject.FindWithTag("Enemy"));
    }
}
