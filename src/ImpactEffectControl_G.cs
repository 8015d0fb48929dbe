/*
 * Plays the stage's particle effects. Awake creates one knife-impact effect and one turnplate
 * burst and keeps them in static fields; apple effects are taken from ObjectPoolTool_G instead.
 * Awake needs the StagePanel_P widget to exist, and PlayEffect needs
 * LoadNextStage_G.Instance.currentTurnplate to be set. Each apple effect is added to
 * KnifeHitControl_G's allAppleEffects and returned to the pool after its start lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImpactEffectControl_G : MonoBehaviour
{
    // 单例
    public static ImpactEffectControl_G instance;

    /// <summary>
    /// Material pairs for apple effects: the Left material goes on the effect's own renderer and
    /// the Right one on its first child; the gold pair is used for gold apples.
    /// </summary>
    public Material goldLeft;
    public Material goldRight;

    public Material normalLeft;
    public Material normalRight;

    private Transform impactEffect;
    private Transform applelImpactEffect;
    private Transform turnplateImpactEffect;

    public static ParticleSystem effect;
    public static ParticleSystem appleEffect;
    public static ParticleSystem turnplateEffect;

    private void Awake()
    {
        instance = this;
        impactEffect = Resources.Load<GameObject>("Prefabs/ImpactEffect").transform;
        turnplateImpactEffect = Resources.Load<GameObject>("Prefabs/TurnplateImpactEffect").transform;

        // A single shared instance, placed first among StagePanel_P's children so the other
        // children draw over it.
        effect = Instantiate(impactEffect).GetComponent<ParticleSystem>();
        effect.transform.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform, false);
        effect.transform.SetAsFirstSibling();
        turnplateEffect = Instantiate(turnplateImpactEffect).GetComponent<ParticleSystem>();
    }

    public void PlayTurnplateExplodeEffect(Color color)
    {
        turnplateEffect.transform.GetComponent<ParticleSystemRenderer>().material.color = color;
        turnplateEffect.Play();
    }

    public void PlayEffect(Vector3 pos)
    {
        // The effect is moved 10 units toward negative z, and its angle from straight down is
        // negated when x is negative, so the burst turns away from the turnplate centre. For
        // example, a hit directly left of centre gives 90 degrees, which becomes -90.
        effect.transform.position = pos - Vector3.forward * 10f;
        Vector3 relatePos = effect.transform.position - LoadNextStage_G.Instance.currentTurnplate.position;
        float angel = Vector3.Angle(relatePos, Vector3.down);
        if (relatePos.x < 0)
        {
            angel = -angel;
        }
        effect.transform.localEulerAngles = angel * Vector3.forward;
        effect.Play();
    }

    public void PlayAppleEffect(Vector3 pos, bool isGold)
    {
        var go = ObjectPoolTool_G.Instance.SpawnAppleEffect(pos);

        go.GetComponent<ParticleSystem>().Play();
        if (isGold)
        {
            go.GetComponent<ParticleSystemRenderer>().material = goldLeft;
            go.transform.GetChild(0).GetComponent<ParticleSystemRenderer>().material = goldRight;
        }
        else
        {
            go.GetComponent<ParticleSystemRenderer>().material = normalLeft;
            go.transform.GetChild(0).GetComponent<ParticleSystemRenderer>().material = normalRight;
        }

        KnifeHitControl_G.Instance.allAppleEffects.Add(go.gameObject);

        StartCoroutine(RecicleAppleEffect(go.GetComponent<ParticleSystem>()));

    }

    public void PlayApplePresentEffect(int count)
    {
        // Integer division: a count of 12 gives 2 effects, and any count under 5 gives none.
        for (int i = 0; i < count / 5; i++)
        {
            float tmpY = Random.Range(0f, -400f);
            float tmpX = Random.Range(150f, -150f);

            PlayAppleEffect(new Vector3(tmpX, tmpY, 0), false);
        }
    }

    IEnumerator RecicleAppleEffect(ParticleSystem tmp)
    {
        yield return new WaitForSeconds(tmp.main.startLifetimeMultiplier);
        ObjectPoolTool_G.Instance.RecycleKnife(tmp.gameObject);
        yield break;
    }
}
