/*
 * Goal trigger for one side. The ball entering the left team's goal scores for the right team and
 * vice versa, but only during GamePlay.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
    public Team team;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (GameManager.Instance.gamestate != GameState.GamePlay)
            return;

        if (col.gameObject.CompareTag("BallDetect"))
        {
            // Ball entries below y 0.6 do not count.
            if (col.transform.position.y >= 0.6f)
            {//Avoid get goal whencollider with Character
                if (team == Team.Left)
                {
                    GameManager.Instance.RightTeamGoal();
                }
                else
                {
                    GameManager.Instance.LeftTeamGoal();
                }
            }
        }
    }

}
