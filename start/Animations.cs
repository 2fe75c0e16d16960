/*
 * What the theme scenes' animator controllers and physics would give: the animator data (state
 * tags, clip lengths, animation events) for the players, the AI fighters and the intro camera;
 * the contacts an attack clip would make (Contacts, hooked to Animator.StateEntered); and two
 * tiny start-side behaviours: Fighter (the "AnimCount >= 100 -> death" transition, and the timer
 * that lands a contact a moment into the clip) and IntroCamStart (plays the intro on enable).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

static class Animations
{
    static readonly string[] PlayerAttacks = { "Puch_R1", "Puch_L1", "Kick_MidR1", "Kick_HighR1", "Kick_HighL1", "LowKickRound_R1",
        "UpperCut_R", "UpperCut_L", "MidUpperCut_R", "MidUpperCut_L", "Special_PunchR1", "Special_AxeKick", "Special_FootBazo" };
    static readonly string[] PlayerHurts = { "Hit_HighLeft_Med", "Hit_HighRight_Med", "Hit_HighLeft_Weak", "Hit_HighRight_Weak" };
    static readonly string[] AIAttacks = { "AI_Punch_L1", "AI_Punch_R1", "AI_Kick_HighL1", "AI_Kick_HighR1", "AI_LowKickRound_R1" };
    static readonly string[] AIHurts = { "AI_Hit_HighLeft_Med", "AI_Hit_HighRight_Med", "AI_Hit_HighLeft_Weak", "AI_Hit_HighRight_Weak", "AI_Hit_SuperPunch" };

    /// <summary>Player: attacks tagged "Player_Attack" and hurts untagged; each clip ends with PlayerSet_Idle.</summary>
    public static readonly AnimatorData Player = Make(d =>
    {
        foreach (string s in PlayerAttacks)
            Add(d, s, "Player_Attack", s.StartsWith("Special") ? 1.2f : s.StartsWith("Puch") ? 0.5f : s.Contains("Kick") ? 0.7f : 0.6f, "PlayerSet_Idle");
        foreach (string s in PlayerHurts) Add(d, s, "", 0.6f, "PlayerSet_Idle");
        Add(d, "Dead", "", 1000f);
    });

    /// <summary>AI: attacks tagged "Attack"; every attack and hurt clip ends with Change_To_Idle.</summary>
    public static readonly AnimatorData AI = Make(d =>
    {
        foreach (string s in AIAttacks) Add(d, s, "Attack", 0.8f, "Change_To_Idle");
        foreach (string s in AIHurts) Add(d, s, "", s == "AI_Hit_SuperPunch" ? 1f : 0.6f, "Change_To_Idle");
        Add(d, "Dead", "", 1000f);
    });

    /// <summary>Intro camera: the fly-in shows the theme name, then hands over to the game.</summary>
    public static readonly AnimatorData IntroCam = Make(d =>
    {
        Add(d, "Intro", "", 1f, "Call_TextEffect", "Intro_Pan");
        Add(d, "Intro_Pan", "", 3.5f, "Enable_MainObj");
    });

    static AnimatorData Make(System.Action<AnimatorData> fill)
    {
        var d = new AnimatorData();
        fill(d);
        return d;
    }

    static void Add(AnimatorData d, string state, string tag, float length, params string[] events)
    {
        d.states[state] = new AnimatorState { tag = tag, length = length, events = events };
    }
}

/// <summary>Delivers the trigger contacts an attack clip would make (Animator.StateEntered).</summary>
static class Contacts
{
    public const float Reach = 2f;
    const float PlayerHitAt = 0.15f, AIHitAt = 0.3f;

    // Player attack -> (attacking limb, AI body collider tag).
    static readonly Dictionary<string, (System.Func<PlayerController, GameObject> limb, string tag)> playerHits =
        new Dictionary<string, (System.Func<PlayerController, GameObject>, string)>
    {
        { "Puch_R1", (p => p.PlayerHitObj_HandR, "AI_Chest") },
        { "Puch_L1", (p => p.PlayerHitObj_HandL, "AI_Chest") },
        { "Kick_MidR1", (p => p.PlayerHitObj_Leg1R, "AI_Chest") },
        { "Kick_HighR1", (p => p.PlayerHitObj_Leg1R, "AI_Head") },
        { "Kick_HighL1", (p => p.PlayerHitObj_Leg1L, "AI_Head") },
        { "LowKickRound_R1", (p => p.PlayerHitObj_Leg2R, "AI_Chest") },
        { "UpperCut_R", (p => p.PlayerHitObj_HandR, "AI_Head") },
        { "UpperCut_L", (p => p.PlayerHitObj_HandL, "AI_Head") },
        { "MidUpperCut_R", (p => p.PlayerHitObj_HandR, "AI_Chest") },
        { "MidUpperCut_L", (p => p.PlayerHitObj_HandL, "AI_Chest") },
        { "Special_PunchR1", (p => p.PlayerHitObj_HandR, "AI_Chest") },
        { "Special_AxeKick", (p => p.PlayerHitObj_Leg1R, "AI_Chest") },
        { "Special_FootBazo", (p => p.PlayerHitObj_Leg2R, "AI_Chest") },
    };

    // AI attack -> (AI limb, a child of the AI root; player body collider tag, null = the leg nearer the AI).
    static readonly Dictionary<string, (string limb, string tag)> aiHits = new Dictionary<string, (string, string)>
    {
        { "AI_Punch_L1", ("HandL", "Player_Chest") },
        { "AI_Punch_R1", ("HandR", "Player_Head") },
        { "AI_Kick_HighL1", ("LegL", "Player_Head") },
        { "AI_Kick_HighR1", ("LegR", "Player_Chest") },
        { "AI_LowKickRound_R1", ("LegR", null) },
    };

    public static void OnStateEntered(Animator a, string state)
    {
        bool player = a.GetComponent<PlayerController>() != null, ai = a.GetComponent<AIChar_Handler>() != null;
        if (!player && !ai) return;
        Fighter f = Fighter.Of(a);
        f.entries++;
        if (player && playerHits.ContainsKey(state)) f.Land(a, state, PlayerHitAt, PlayerHit);
        else if (ai && aiHits.ContainsKey(state)) f.Land(a, state, AIHitAt, AIHit);
    }

    /// <summary>The player's limb meets the current AI's body if the AI stands within reach on the side the player faces.</summary>
    static void PlayerHit(Animator a, string state)
    {
        PlayerController pc = a.GetComponent<PlayerController>();
        GameObject ai = AIChar_Generator.myScript != null ? AIChar_Generator.myScript.mg_CurrentAIChar : null;
        if (ai == null || !ai.activeInHierarchy || pc.MyPlayerObj == null) return;
        // The model's yaw tells the side it faces (SetCharY: 0 = right, +x; 180 = left, -x).
        float yaw = Mathf.Repeat(pc.MyPlayerObj.transform.localEulerAngles.y, 360f);
        float facing = yaw > 90f && yaw < 270f ? -1f : 1f;
        float dx = ai.transform.position.x - a.transform.position.x;
        if (Vector3.Distance(ai.transform.position, a.transform.position) > Reach || dx * facing < 0f) return;
        GameObject limb = playerHits[state].limb(pc);
        Collider body = Tagged(ai, playerHits[state].tag);
        if (limb != null && body != null) limb.SendMessage("OnTriggerEnter", body);
    }

    /// <summary>The AI's limb meets the player's body if the player stands within reach.</summary>
    static void AIHit(Animator a, string state)
    {
        GameObject player = PlayArea_Controller.myScript != null ? PlayArea_Controller.myScript.MyPlayer : null;
        if (player == null || !player.activeInHierarchy) return;
        if (Vector3.Distance(player.transform.position, a.transform.position) > Reach) return;
        Transform limb = a.transform.Find(aiHits[state].limb);
        string tag = aiHits[state].tag ?? (a.transform.position.x < player.transform.position.x ? "Player_Leg_L" : "Player_Leg_R");
        Collider body = Tagged(player, tag);
        if (limb != null && body != null) limb.gameObject.SendMessage("OnTriggerEnter", body);
    }

    static Collider Tagged(GameObject root, string tag)
    {
        foreach (Collider c in root.GetComponentsInChildren<Collider>())
            if (c.tag == tag) return c;
        return null;
    }
}

/// <summary>Start-side part of a fighter's animator: the death transition (AnimCount 100+ leaves the
/// running clip, so its end events do not fire; AnimCount back below 100 returns to idle) and the
/// timer that lands an attack's contact a moment into its clip, if that clip still plays then.</summary>
public class Fighter : MonoBehaviour
{
    Animator animator;
    internal int entries;

    public static Fighter Of(Animator a)
    {
        return a.GetComponent<Fighter>() ?? a.gameObject.AddComponent<Fighter>();
    }

    void Update()
    {
        if (animator == null) animator = GetComponent<Animator>();
        if (animator == null) return;
        bool dead = animator.GetInteger("AnimCount") >= 100;
        if (dead && animator.CurrentState != "Dead") animator.SetTrigger("Dead");
        else if (!dead && animator.CurrentState == "Dead") animator.SetTrigger(animator.controller != null ? animator.controller.idle : "Idle");
    }

    public void Land(Animator a, string state, float delay, System.Action<Animator, string> hit)
    {
        StartCoroutine(LandAfter(a, state, delay, hit, entries));
    }

    IEnumerator LandAfter(Animator a, string state, float delay, System.Action<Animator, string> hit, int entry)
    {
        yield return new WaitForSeconds(delay);
        if (a != null && entry == entries && a.CurrentState == state) hit(a, state);
    }
}

/// <summary>Plays the intro camera's fly-in whenever the intro camera is switched on; chains its second part.</summary>
public class IntroCamStart : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<Animator>().SetTrigger("Intro");
    }

    void Intro_Pan()
    {
        GetComponent<Animator>().SetTrigger("Intro_Pan");
    }
}
