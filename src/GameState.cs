/*
 * Keeps one static running/paused flag shared by all code and ties it to Unity's Time.timeScale:
 * pausing sets the scale to 0 and resuming sets it back to 1.
 */
using UnityEngine;

public class GameStateClass : MonoBehaviour {

    public enum Gamestate { running, paused };
    private static Gamestate currentGamestate = Gamestate.running;
    public static Gamestate getGameState() {
        return currentGamestate;
    }

    public static void pauseGame() {
        currentGamestate = Gamestate.paused;
        Time.timeScale = 0;    // cancels all Transforms updates
    }

    public static void resumeGame() {
        currentGamestate = Gamestate.running;
        Time.timeScale = 1;    // shows all Transforms updates
    }

}
