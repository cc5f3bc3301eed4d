/*
 * Base for scene units: it owns an empty container transform holding a pooled model, tracks
 * position and rotation and exposes the unit's data. Initialize must be called before SetPos or
 * SetRotation, which write to UnitTransform; subclasses hook in through the model path, the
 * model-loaded callback, sorting and the add-to-stage callback.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public abstract class UnitBase : UpdateBase
    {
        public Transform UnitTransform { get; protected set; }
        public Vector3 Pos { get; protected set; }

        public Quaternion Rotation { get; protected set; }

        // 模型资源
        protected GameObject _modelResObject;
        protected string _modelResPath;
        public UnitType UnitType { get; }
        protected UnitDataBase _unitDataBase;
        public Transform HpBar;

        protected UnitBase(UnitType type)
        {
            UnitType = type;
        }

        // 初始化后回调
        public async UniTask Initialize<T>(T data) where T : UnitDataBase
        {
            _unitDataBase = data;
            // The base GetUnitModelPath returns an empty string, so a subclass that does not
            // override it loads from an empty path.
            _modelResPath = GetUnitModelPath(data.ModelRes);
            GameObject containerObject = new GameObject();
            UnitTransform = containerObject.transform;
            _modelResObject = await BattleResPool.ConstructObjectAsync(_modelResPath);

            // On failure the container still exists, but OnUnitModelLoaded and OnInitialize are
            // skipped and HpBar stays null.
            if (_modelResObject == null)
            {
                GameInit.Framework.Logger.LogError(
                    "UnitBase.Initialize() => 加载场景单位模型失败, _type:" + UnitType + ", uid:" +
                    _unitDataBase.UnitUid + ", configId:" + _unitDataBase.ConfigId);
                return;
            }

            _modelResObject.transform.SetParent(UnitTransform, false);
            _modelResObject.transform.localPosition = Vector3.zero;
            _modelResObject.SetActive(true);
            // Find returns null when the model has no child named hp.
            HpBar = _modelResObject.transform.Find("hp");
            await OnUnitModelLoaded();
            OnInitialize();
        }

        // 模型资源加载完成
        protected abstract UniTask OnUnitModelLoaded();

        public void SetPos(Vector3 pos)
        {
            Pos = pos;
            UnitTransform.localPosition = Pos;
            SortUnitOrderLayer();
        }

        protected virtual void SortUnitOrderLayer()
        {
        }

        public virtual void SetRotation(Quaternion rotation)
        {
            Rotation = rotation;
            UnitTransform.localRotation = rotation;
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            BattleResPool.CollectObject(_modelResPath, _modelResObject);
            if (UnitTransform != null) Object.Destroy(UnitTransform.gameObject);
            _modelResObject = null;
            UnitTransform = null;
            _unitDataBase = null;
        }

        protected virtual string GetUnitModelPath(string modelName)
        {
            return string.Empty;
        }

        protected string Name
        {
            set => UnitTransform.name = value;
        }

        public void SetParent(Transform parent, Vector3 pos, Vector3 localEulerAngles = default)
        {
            if (UnitTransform == null) return;
            Pos = pos;
            UnitTransform.localPosition = pos;
            UnitTransform.localEulerAngles = localEulerAngles;
            // Local position and angles are set first, and SetParent keeps them as local values
            // under the new parent because worldPositionStays is false; Rotation is then read back
            // so it matches the angles given.
            UnitTransform.SetParent(parent, false);
            Rotation = UnitTransform.localRotation;
            OnAddToStage();
        }

        protected virtual void OnAddToStage()
        {
        }

        public Transform GetModelDummyByName(string name)
        {
            if (_modelResObject == null) return null;
            return _modelResObject.transform.Find(name);
        }

        public T GetUnitData<T>() where T : UnitDataBase
        {
            // Uses as, so asking for a data type the unit does not hold returns null instead of
            // throwing.
            return _unitDataBase as T;
        }
    }
}
