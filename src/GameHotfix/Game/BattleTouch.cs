/*
 * Catches clicks over the battle view and removes skill items through BattleManager. A click casts
 * a ray from the main camera and removes the object it hits as a skill item. Each round change
 * waits one second and then removes every item that GetSkillItems returns.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameHotfix.Game
{
    public class BattleTouch : UIBaseView
    {
        private UITouchListener _listener;
        protected override void ParseComponent()
        {
            _listener = DisplayObject.AddComponent<UITouchListener>();
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
          
        }


        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            _listener.OnClick = OnClick;
            BattleModel.Instance.AddEventListener("battleRoundChange",OnRoundChange);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            _listener.OnClick = null;
            BattleModel.Instance.RemoveEventListener("battleRoundChange",OnRoundChange);
        }


        /// <summary>
        /// Because this is async void, the handler returns at once and the one-second delay
        /// finishes after the event has been dispatched.
        /// </summary>
        private async void OnRoundChange(BaseEvent _)
        {
            await UniTask.Delay(1000);
            var skillItems = BattleManager.Instance.GetSkillItems();
            foreach (var item in skillItems)
            {
                BattleManager.Instance.RemoveSkillItem(item);
            }
        }
        private void OnClick(PointerEventData eventData)
        {
            // Uses Input.mousePosition, not the position in eventData; the ! only silences the
            // nullable warning.
            Ray ray = Camera.main!.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                BattleManager.Instance.RemoveSkillItem(hit.collider.gameObject);
            }
        }
    }
}
