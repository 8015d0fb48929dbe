/*
 * Wraps the shared object pool, pointed at "Prefabs/", with one spawn method per object type. Each
 * spawn method resets the state a pooled copy may carry from its last use, and RecycleKnife undoes
 * per-use changes before pooling. Every spawn first clears the pool's objOperation, so no callback
 * left by another caller runs. The shoot-knife spawns read the selected knife and the current
 * turnplate from other singletons, so those must be set before a knife is spawned.
 */
using UnityEngine;
using UnityEngine.UI;
using static GameObjectResourcesConst_G;

public class ObjectPoolTool_G
{
    public static readonly ObjectPoolTool_G Instance = new ObjectPoolTool_G();

    private ObjectPoolManager_G objPoolMgr;

    private ObjectPoolTool_G()
    {
        // GetInstance only uses this path if no pool exists yet.
        objPoolMgr = ObjectPoolManager_G.GetInstance("Prefabs/");
    }

    public GameObject SpawnShootKnife()
    {
        objPoolMgr.objOperation = null;
        GameObject shootKnifeObj = objPoolMgr.SpawnObject("ShootKnife");
        // The fight sprite is looked up by the name of the knife on the last unlocked knife tile
        // selected in the shop.
        shootKnifeObj.GetComponent<Image>().sprite = allKnifeImage_fight[SelectFrameMove_G.Instance.lastUnLockKnifeTra.GetComponent<KnifeImageClickEvent_G>().currentKnife.knifeName];
        LoadNextStage_G.Instance.SetShootKnifePos(LoadNextStage_G.Instance.currentTurnplate.localRotation.eulerAngles.z, shootKnifeObj.transform);
        shootKnifeObj.GetComponent<Collider2D>().enabled = true;
        shootKnifeObj.tag = "ShootKnife";
        shootKnifeObj.GetComponent<KnifeController_G>().isOther = false;
        // originalPos is recorded after positioning, so it holds the spawn point.
        shootKnifeObj.GetComponent<KnifeController_G>().originalPos = shootKnifeObj.GetComponent<RectTransform>().anchoredPosition3D;
        // Places the knife second from last among its siblings; with 10 children it gets index 8.
        shootKnifeObj.transform.SetSiblingIndex(shootKnifeObj.transform.parent.childCount - 2);
        Rigidbody2D objRigidbody2D = shootKnifeObj.GetComponent<Rigidbody2D>();
        // A pooled knife may still be moving or dynamic from being thrown off. These lines make it
        // a massless kinematic body at rest.
        objRigidbody2D.velocity = Vector3.zero;
        objRigidbody2D.bodyType = RigidbodyType2D.Kinematic;
        objRigidbody2D.mass = 0;
        shootKnifeObj.transform.localScale = Vector3.one;
        return shootKnifeObj;
    }
    public GameObject SpawnShootKnife(float angle)
    {
        objPoolMgr.objOperation = null;
        GameObject shootKnifeObj = objPoolMgr.SpawnObject("ShootKnife");
        shootKnifeObj.GetComponent<Image>().sprite = allKnifeImage_fight[SelectFrameMove_G.Instance.lastUnLockKnifeTra.GetComponent<KnifeImageClickEvent_G>().currentKnife.knifeName];
        // The spawn point is rotated by angle on top of the turnplate's current rotation, and the
        // knife is turned by -angle about z. For example, an angle of 90 gives Euler(0, 0, -90).
        LoadNextStage_G.Instance.SetShootKnifePos(angle + LoadNextStage_G.Instance.currentTurnplate.localRotation.eulerAngles.z, shootKnifeObj.transform);
        shootKnifeObj.transform.localRotation = Quaternion.Euler(Vector3.back * angle);
        shootKnifeObj.GetComponent<Collider2D>().enabled = true;
        shootKnifeObj.tag = "ShootKnife";
        shootKnifeObj.GetComponent<KnifeController_G>().isOther = false;
        shootKnifeObj.GetComponent<KnifeController_G>().originalPos = shootKnifeObj.GetComponent<RectTransform>().anchoredPosition3D;
        shootKnifeObj.transform.SetSiblingIndex(shootKnifeObj.transform.parent.childCount - 2);
        Rigidbody2D objRigidbody2D = shootKnifeObj.GetComponent<Rigidbody2D>();
        objRigidbody2D.velocity = Vector3.zero;
        objRigidbody2D.bodyType = RigidbodyType2D.Kinematic;
        objRigidbody2D.mass = 0;
        shootKnifeObj.transform.localScale = Vector3.one;
        return shootKnifeObj;
    }
    public GameObject SpawnOtherKnife()
    {
        objPoolMgr.objOperation = null;
        GameObject otherKnifeObj = objPoolMgr.SpawnObject("OtherKnife");
        otherKnifeObj.GetComponent<Collider2D>().enabled = true;
        return otherKnifeObj;
    }
    public GameObject SpawnApple()
    {
        objPoolMgr.objOperation = null;
        GameObject appleObj = objPoolMgr.SpawnObject("Apple");
        appleObj.GetComponent<Image>().enabled = true;
        appleObj.GetComponent<Collider2D>().enabled = true;
        return appleObj;
    }
    public GameObject SpawnTurnplate()
    {
        objPoolMgr.objOperation = null;
        GameObject turnplateObj = objPoolMgr.SpawnObject("Turnplate");
        // Setup runs only for a turnplate with no parent. That holds for a new instance and for
        // one that RecycleKnife detached.
        if (turnplateObj.transform.parent == null)
        {
            turnplateObj.transform.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform);
            turnplateObj.transform.GetComponent<RectTransform>().localScale = Vector3.one;
            turnplateObj.transform.GetComponent<RectTransform>().localRotation = Quaternion.Euler(Vector3.zero);
            // Placed 332 units above the anchor and made the first sibling, so it draws behind
            // later siblings.
            turnplateObj.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 332, 0);
            turnplateObj.transform.SetAsFirstSibling();
            // Caches the first child's Image on the stage loader.
            LoadNextStage_G.Instance.currentTurnplateImage = turnplateObj.transform.GetChild(0).GetComponent<Image>();
        }
        return turnplateObj;
    }

    public GameObject SpawnKnifeSign(Transform parent)
    {
        objPoolMgr.objOperation = null;
        GameObject signKnifeObj = objPoolMgr.SpawnObject("KnifeIcon");
        // worldPositionStays false keeps the icon's local layout under the new parent.
        signKnifeObj.transform.SetParent(parent, false);

        return signKnifeObj;
    }
    public GameObject SpawnAppleEffect(Vector3 pos)
    {
        objPoolMgr.objOperation = null;
        GameObject appleEffectObj = objPoolMgr.SpawnObject("AppleImpactEffect");
        // Saves the rotation so it can be restored after the parent changes.
        Quaternion qua = appleEffectObj.transform.localRotation;
        appleEffectObj.transform.SetParent(LoadNextStage_G.Instance.currentTurnplate);
        appleEffectObj.transform.SetAsFirstSibling();
        // pos is treated as a point in the turnplate's local space, with z forced to -10.
        appleEffectObj.transform.localPosition = new Vector3(pos.x, pos.y, -10);
        // Reparenting keeps the world position, so the effect stays where it appeared but no
        // longer turns with the turnplate.
        appleEffectObj.transform.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform);
        appleEffectObj.transform.localRotation = qua;
        return appleEffectObj;
    }
    public GameObject SpawnMoveUpText(string content, Color color, int size)
    {
        objPoolMgr.objOperation = null;
        GameObject moveUpTextObj = objPoolMgr.SpawnObject("MoveUpText");
        Text text = moveUpTextObj.GetComponent<Text>();
        text.text = content;
        text.fontSize = size;
        text.color = color;
        return moveUpTextObj;
    }
    public GameObject SpawnUniversalUI(string name, Transform target)
    {
        objPoolMgr.objOperation = null;
        GameObject uiObj = objPoolMgr.SpawnObject(name);
        uiObj.transform.SetParent(target, false);
        return uiObj;
    }
    public void RecycleKnife(GameObject knife)
    {
        // An inactive object is taken to be pooled already; returning here keeps one object from
        // being added to the pool twice.
        if (!knife.activeSelf)
        {
            return;
        }

        // Icons, shoot knives and targets keep their parent; everything else is detached to the
        // scene root.
        if (knife.CompareTag("KnifeIcon") || knife.CompareTag("ShootKnife") || knife.CompareTag("Target"))
        {
            
        }
        else
        {
            knife.transform.SetParent(null);
        }

        if (knife.CompareTag("GoldApple"))
        {
            // A gold apple goes back to the plain apple sprite and tag. The pooled copy then
            // spawns as a normal apple, and the physics reset below applies to it.
            knife.GetComponent<Image>().sprite = _STAGE_APPLE_sprite;
            knife.tag = "Apple";
        }

        // Physics objects are stopped and made massless and kinematic. They stay without a
        // collider until a spawn enables it again.
        if (knife.CompareTag("Apple") || knife.CompareTag("Other") || knife.CompareTag("Knife") || knife.CompareTag("ShootKnife"))
        {
            Rigidbody2D objRigidbody2D = knife.GetComponent<Rigidbody2D>();
            knife.GetComponent<Collider2D>().enabled = false;
            objRigidbody2D.velocity = Vector3.zero;
            objRigidbody2D.bodyType = RigidbodyType2D.Kinematic;
            objRigidbody2D.mass = 0;
        }

        objPoolMgr.RecycleObject(knife);
    }

    public void RecycleUniversalUI(GameObject obj)
    {
        // Objects that are already inactive are skipped, which avoids pooling the same object
        // twice.
        if (obj.activeSelf)
        {
            objPoolMgr.RecycleObject(obj);
        }
    }
}
