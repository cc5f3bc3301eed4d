/*
 * Holds references to a character model's named child transforms, such as body points, damage
 * boxes, extra attach points, weapon mounts, and camera and IK targets, and resolves them for
 * other code. GetAttachPoint turns an integer type code into one of these transforms. When the
 * code is unknown or its slot is empty, it falls back to the component's own transform and logs a
 * warning. The damage-transform getters merge the single head and body box fields with their list
 * counterparts into a list the caller supplies, without duplicates. Code 99 routes to
 * GetOrCreateBodyDamageCenter, which keeps one lazily created child and moves it onto the body box
 * collider's world center on every call.
 */
using DG.Tweening;
using GHGameKit;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
    public class CharacterNode : NodeConfig
    {

        /// <summary>
        /// The bracketed number in each header matches the type code GetAttachPoint uses for that
        /// field, e.g. [2] here is case 2 and [101] below is case 101.
        /// </summary>
        [Header("[2]头")]
        [Node("Point_Head")]
        public Transform Head;

        [Header("[3]胸口")]
        [Node("Point_Chest")]
        public Transform Chest;

        [Header("[6]腰部")]
        [Node("Point_Body")]
        public Transform Body;

        [Header("[4]左手")]
        [Node("Point_LeftHand")]
        public Transform LeftHand;

        [Header("[5]右手")]
        [Node("Point_RightHand")]
        public Transform RightHand;

        [Header("[7]左脚")]
        [Node("Point_LeftFoot")]
        public Transform LeftFoot;

        [Header("[8]右脚")]
        [Node("Point_RightFoot")]
        public Transform RightFoot;

        [Header("[9]投影")]
        [Node("Point_Shadow")]
        public Transform Shadow;
        [Header("[10]Mesh")]
        [Node("Point_Mesh")]
        public Transform Mesh;


        /// <summary>
        /// Serialized view preset that defaults to Player; nothing in this class reads it.
        /// </summary>
        [Header("预设类型")]
        [SerializeField] CharacterNodeViewType m_nViewType = CharacterNodeViewType.Player;
        [Header("[101]头部盒子_服务端")]
        [Node("HeadDamge")]
        public Transform HeadDamge;

        [Header("[102]身体盒子_服务端")]
        [Node("BodyDamge")]
        public Transform BodyDamge;

        // 同一个模型可以同时有多个头伤/身体伤害 collider；单个 Transform 兼容保留。
        [Header("[103]HeadDamge List")]
        public List<Transform> szHeadDamge;

        /// <summary>
        /// Read together with BodyDamge by GetBodyDamageTransforms, with null entries skipped.
        /// </summary>
        [Header("[104]BodyDamge List")]
        public List<Transform> szBodyDamge;

        [Header("[107]弱点盒子_服务端")]
        [Node("WeakDamge")]
        public Transform WeakDamge;

        [Header("[51]额外挂点1_服务端")]
        [Node("Point_ExtraOne")]
        public Transform ExtraOne;
        [Header("[52]额外挂点2_服务端")]
        [Node("Point_ExtraTwo")]
        public Transform ExtraTwo;
        [Header("[53]额外挂点3_服务端")]
        [Node("Point_ExtraThree")]
        public Transform ExtraThree;

        [Header("[54]额外挂点4_服务端")]
        [Node("Point_ExtraFour")]
        public Transform ExtraFour;
        [Header("[55]额外挂点5_服务端")]
        [Node("Point_ExtraFive")]
        public Transform ExtraFive;
        [Header("[56]额外挂点6_服务端")]
        [Node("Point_ExtraSix")]
        public Transform ExtraSix;
        [Header("[57]额外挂点7_服务端")]
        [Node("Point_ExtraSeven")]
        public Transform ExtraSeven;
        [Header("[58]额外挂点8_服务端")]
        [Node("Point_ExtraEight")]
        public Transform ExtraEight;
        [Header("[59]额外挂点9_服务端")]
        [Node("Point_ExtraNine")]
        public Transform ExtraNine;
        [Header("[60]额外挂点10_服务端")]
        [Node("Point_ExtraTen")]
        public Transform ExtraTen;
        /// <summary>
        /// Not reachable through GetAttachPoint, which maps only the ten fixed extra fields (codes
        /// 51 to 60).
        /// </summary>
        [Header("新额外挂点列表_服务端")]
        [Node("Point_Extra")]
        public List<Transform> szExtra;
        /// <summary>
        /// Cache for the child created by GetOrCreateBodyDamageCenter. It is private and not
        /// serialized, so it starts null whenever the component loads and is created on first use.
        /// </summary>
        private Transform m_BodyDamageCenter;
        [Header("斩击点_服务端")]
        public List<Transform> m_slashingPoints;

        [Header("敌物指定掉落物品挂点_服务端")]
        [Node("specifyDropPoint")]
        public Transform specifyDropPoint;


        [Header("外挂模型数组_服务端")]
        [Node("Equip_X")]
        public Transform[] Equip_Model;

        [Header("Npc特写")]
        [Node("Npc_Show")]
        public Transform Npc_Show;


        [Header("IK瞄准节点")]
        [Node("Pin")]
        public Transform Pin;

        [Header("拾取吸附点_服务端")]
        [Node("PickAdhesivePoints")]
        public Transform PickAdhesivePoints;

        [Header("相机节点")]
        [Node("CameraTarget")]
        public Transform CameraTarget;

        [Header("模型材质")]
        [Node("Mode_Mesh")]
        public List<Transform> Mode_Meshs;

        [Header("右手武器挂点")]
        [Node("Weapon_R")]
        public Transform Weapon_R;
        [Header("右手武器类型1")]
        [Node("Weapon")]
        public Transform Weapon_R_Type1;
        [Header("右手武器类型2")]
        [Node("Weapon")]
        public Transform Weapon_R_Type2;
        [Header("右手瞄准IK_Aim挂点")]
        [Node("Aim")]
        public Transform Aim;

        [Header("左手武器挂点")]
        [Node("Weapon_L")]
        public Transform Weapon_L;
        [Header("左手武器类型1")]
        [Node("Weapon")]
        public Transform Weapon_L_Type1;
        [Header("左手武器类型2")]
        [Node("Weapon")]
        public Transform Weapon_L_Type2;

        [Header("虚拟相机")]
        public Transform m_pVirCam;

        [Header("左胳膊")]
        [Node("Point_LeftForearm")]
        public Transform LeftForearm;

        /// <summary>
        /// 获取模型的挂点
        /// </summary>
        /// <param name="nType"></param>
        /// <returns></returns>
        public Transform GetAttachPoint(int nType, WeaponNode m_pWeaponNode)
        {
            // 没有设置角色节点，使用默认值脚本所在节点
            if (this == null) return ObjectPoolMgr.Inst.selfTrans;

            // Stays null when the code is unmapped or the chosen slot is empty, which sends
            // control to the fallback below.
            Transform t = null;
            switch (nType)
            {
                case 6: t = Body; break;
                case 7: t = LeftFoot; break;
                case 8: t = RightFoot; break;
                case 2: t = Head; break;
                case 4: t = LeftHand; break;
                case 5: t = RightHand; break;
                case 3: t = Chest; break;
                case 9: t = Shadow; break;
                case 10: t = Mesh; break;
                // The muzzle comes from the separately passed weapon node. With a null node, e.g.
                // nType 41 and no weapon, t stays null and the fallback applies.
                case 41:
                    if (m_pWeaponNode == null) break;
                    t = m_pWeaponNode.WeaponMuzzle;
                    break;
                case 51: t = ExtraOne; break;
                case 52: t = ExtraTwo; break;
                case 53: t = ExtraThree; break;
                case 54: t = ExtraFour; break;
                case 55: t = ExtraFive; break;
                case 56: t = ExtraSix; break;
                case 57: t = ExtraSeven; break;
                case 58: t = ExtraEight; break;
                case 59: t = ExtraNine; break;
                case 60: t = ExtraTen; break;
                // Not a stored field: the center is recomputed from the body collider on every
                // request.
                case 99: t = GetOrCreateBodyDamageCenter(); break;
                case 101: t = HeadDamge; break;
                case 102: t = BodyDamge; break;
                // 106 falls through to 107, so both codes resolve to the weak-point box.
                case 106:
                case 107: t = WeakDamge; break;

            }

            // Unknown codes such as 11 and unassigned slots both end here. Past the first check
            // the result is therefore never null; the caller gets the model root plus a warning
            // naming the model and the code.
            if (t == null)
            {
                t = this.transform;
                GHLog.Warning($"美术处理---------- 模型：{this.name} 的 CharacterNode 缺少类型为 {nType} 的挂点");
            }
            return t;
        }

        /// <summary>
        /// Appends rather than clears, so entries already in result are kept and skipped as
        /// duplicates.
        /// </summary>
        public void GetHeadDamageTransforms(List<Transform> result)
        {
            AddDamageTransform(result, HeadDamge);
            AddDamageTransforms(result, szHeadDamge);
        }

        public void GetBodyDamageTransforms(List<Transform> result)
        {
            AddDamageTransform(result, BodyDamge);
            AddDamageTransforms(result, szBodyDamge);
        }

        /// <summary>
        /// Head boxes come first, then body boxes; a transform present in both sets is added once,
        /// at its head position.
        /// </summary>
        public void GetHeadAndBodyDamageTransforms(List<Transform> result)
        {
            GetHeadDamageTransforms(result);
            GetBodyDamageTransforms(result);
        }

        /// <summary>
        /// Contains makes each add linear in the list length. A null transform or a null result is
        /// ignored silently.
        /// </summary>
        private static void AddDamageTransform(List<Transform> result, Transform trans)
        {
            if (result == null || trans == null) return;
            if (result.Contains(trans)) return;
            result.Add(trans);
        }

        private static void AddDamageTransforms(List<Transform> result, List<Transform> transforms)
        {
            if (result == null || transforms == null) return;
            for (int i = 0; i < transforms.Count; i++)
            {
                AddDamageTransform(result, transforms[i]);
            }
        }

        /// <summary>
        /// Returns a child of this object placed at the body box's world center. If BodyDamge is
        /// missing, it logs an error and returns this transform instead, without creating the
        /// child.
        /// </summary>
        public Transform GetOrCreateBodyDamageCenter()
        {
            if (BodyDamge == null)
            {
                // 直接暴露配置缺失，方便定位
                GHLog.Error($"CharacterNode missing BodyDamge. model={this.name}, attachPoint={99}");
                return transform;
            }

            BoxCollider bodyCollider = BodyDamge.GetComponent<BoxCollider>();
            if (bodyCollider == null)
            {
                GHLog.Error($"CharacterNode BodyDamge missing BoxCollider. model={this.name}, attachPoint={99}");
            }
            // TransformPoint turns the collider's local center into world space, e.g. center
            // (0,1,0) on a box at world (5,0,0) with no rotation or scale gives (5,1,0). Without a
            // collider, the box's own pivot is used.
            Vector3 centerPos = bodyCollider != null
                ? bodyCollider.transform.TransformPoint(bodyCollider.center)
                : BodyDamge.position;

            // Created once and reused. Unity's overloaded null check also treats a destroyed child
            // as null, so the child is recreated in that case.
            if (m_BodyDamageCenter == null)
            {
                var go = new GameObject("BodyDamageCenter");
                // Passing false keeps the new object's identity local values under the parent; its
                // world position and rotation are set right after anyway.
                go.transform.SetParent(transform, false);
                go.transform.localRotation = Quaternion.identity;
                m_BodyDamageCenter = go.transform;
            }

            m_BodyDamageCenter.position = centerPos;
            // Rotation is copied on each call so the center matches the collider's orientation at
            // that moment.
            m_BodyDamageCenter.rotation = bodyCollider != null
                ? bodyCollider.transform.rotation
                : BodyDamge.rotation;

            return m_BodyDamageCenter;
        }
    }
}
