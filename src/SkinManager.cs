/*
 * Holds skin sprite sets for each team and role, plus the index chosen on the selection screen.
 * RandomSkin picks uniformly from the matching array, while GetSkin takes the given index, which
 * must fall within that array. Roles other than striker and goalkeeper fall back to the first left
 * striker skin.
 */
using UnityEngine;

public class SkinManager : Singleton<SkinManager>
{
    /// <summary>
    /// Six skins, matching the 0–5 range ChoosePlayer lets currentSkin take.
    /// </summary>
    public const int MAX_SKIN = 6;

    [Header("Left Team")]
    public Skin[] strikersL;
    public Skin[] goalkeepersL;

    [Header("Right Team")]
    public Skin[] strikersR;
    public Skin[] goalkeepersR;

    public int currentSkin;

    private void Awake()
    {
        // Each session starts on skin 0, because this class does not restore an earlier choice.
        currentSkin = 0;
    }

    public Skin RandomSkin(Role role, Team team)
    {
        Skin skin = strikersL[0];
        if(role == Role.Striker)
        {
            if(team == Team.Left)
            {
                // Int Random.Range excludes the maximum, so any index in the array can come up.
                skin = strikersL[Random.Range(0, strikersL.Length)];
            } else
            {
                skin = strikersR[Random.Range(0, strikersR.Length)];
            }
        }else if(role == Role.GoalKeeper)
        {
            if (team == Team.Left)
            {
                skin = goalkeepersL[Random.Range(0, goalkeepersL.Length)];
            }
            else
            {
                skin = goalkeepersR[Random.Range(0, goalkeepersR.Length)];
            }
        }

        return skin;
    }

    public Skin GetSkin(Role role, Team team, int id)
    {
        Skin skin = strikersL[0];
        if (role == Role.Striker)
        {
            if (team == Team.Left)
            {
                skin = strikersL[id];
            }
            else
            {
                skin = strikersR[id];
            }
        }
        else if (role == Role.GoalKeeper)
        {
            if (team == Team.Left)
            {
                skin = goalkeepersL[id];
            }
            else
            {
                skin = goalkeepersR[id];
            }
        }

        return skin;
    }
}
