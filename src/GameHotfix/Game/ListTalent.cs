/*
 * Shows the talent list. Each row is built from one template item, gets its talent definition and
 * the row count, and redraws itself. On refresh the list reloads from TalentModel.GetTalentList()
 * and scrolls to the first talent that is still Waiting or Lock. Every "UpdateTalent" event from
 * TalentModel moves the list on by one row.
 */
using GameInit.Framework;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class ListTalent : ListView
    {
        private ListTalentItem _listTalentItem;

        protected override void ParseComponent()
        {
            _listTalentItem = new ListTalentItem();
            _listTalentItem.SetDisplayObject(Find("ListTalentItem"));
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // Pair with the RemoveEventListener in UnRegisterEvent so the handler is not left
            // attached to the singleton model after the view closes.
            TalentModel.Instance.AddEventListener("UpdateTalent", OnUpdateTalent);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            TalentModel.Instance.RemoveEventListener("UpdateTalent", OnUpdateTalent);
        }

        private void OnUpdateTalent(BaseEvent a)
        {
            ScrollToNextItem();
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            UpdateView();
        }

        private void UpdateView()
        {
            List<int> ids = TalentModel.GetTalentList();
            // Each reloaded row is told the list length as well as its definition, because the row
            // hides its connecting line when it is the last one.
            Reload(ids.Count, _listTalentItem, (item) =>
            {
                item.Show(TalentConfig.Get(ids[item.Index]), ids.Count);
            }, true); 
            
            // Finds the first id that is not 0, has a definition, and is Waiting or Lock, then
            // scrolls to it. If every talent is unlocked, the list stays where Reload left it.
            for (int i = 0; i < ids.Count;i++)
            {
                int id = ids[i];
                if(id != 0)
                {
                    TalentDef talentDef = TalentConfig.Get(id);
                    if(talentDef != null)
                    {
                        var state = TalentModel.Instance.GetTalentStatus(talentDef);
                        if(state == TalentStatus.Waiting || state == TalentStatus.Lock)
                        {
                            ScrollToItem(i);
                            break;
                        }
                    }
                }
            }
        }
    }
}
