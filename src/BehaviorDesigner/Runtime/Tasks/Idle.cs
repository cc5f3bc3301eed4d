/*
 * Action that never finishes on its own: every update reports Running, so only an interrupt or a
 * conditional abort ends it, and each restart runs OnStart again.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Returns a TaskStatus of running. Will only stop when interrupted or a conditional abort is triggered.")]
    [TaskIcon("{SkinColor}IdleIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=112")]
    public class Idle : BehaviorBaseAction
    {
        //初始化数据
        public override void OnStart()
        {
            //这里不能用bool判断一次，因为在Running的时候Action执行了interupt，导致无法再跑OnStart
            //只能每次都从OnStart重新跑
            base.OnStart();
        }
        //更新回调
        public override TaskStatus OnUpdate()
        {
            // Returning neither Success nor Failure keeps the parent composite on this task
            // indefinitely.
            return TaskStatus.Running;
        }
    }
}
