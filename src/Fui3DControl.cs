/*
 * Shows one 3D model inside a FairyGUI component by putting a GGraph at the parent's center and
 * wrapping the model's GameObject in a GoWrapper. A model arrives either as an existing Transform
 * or as a resource path loaded through GTool.LoadRes. For paths, the curr, next and loading fields
 * queue requests so that the model finally shown is the one for the last path requested while a
 * load is in flight. OnLoadComplete is the shared finish: it either starts the queued path or
 * wraps the model and hands it to the constructor's callback with the stored data. Clear disposes
 * the graph and wrapper, and sets a flag so that late loads are destroyed.
 */
using UnityEngine;
using FairyGUI;
/*
fui模型显示类
使用说明：
1：new Fui3DControl ，parent父物件，rotation是否可旋转
2：ShowModel 显示模型，可选加载回调ILoadCallback及回调数据
3：Clear清理引用，Visible控制是否显示*/
public class Fui3DControl
{
    private bool rotation;
    private GComponent parent;
    private GGraph gragh;
    private GoWrapper wrapper;
    private Transform model;

    private System.Action<Transform, object> callback;
    private object callData;
    private bool _visible = true;

    private string curr;
    private string next;

    private bool loading;
    private bool cleard;

    public Fui3DControl(GComponent parent, bool rotation = true, System.Action<Transform, object> callback = null)
    {
        this.parent = parent;
        this.rotation = rotation;
        this.callback = callback;
        gragh = new GGraph();
        parent.AddChild(gragh);
        gragh.name = "model";
        // Centers the graph so the wrapped model appears in the middle of the parent. Example: a
        // 400x300 parent gives (200,150).
        gragh.x = parent.width / 2;
        gragh.y = parent.height / 2;
        wrapper = new GoWrapper();
        gragh.SetNativeObject(wrapper);
        MonoTool.Create(parent.displayObject.gameObject, Clear);
    }

    public GGraph GetGraph()
    {
        return gragh;
    }

    /// <summary>
    /// Hides the graph only; Visible instead drives the wrapper and whether later models start
    /// active.
    /// </summary>
    public void SetVisible(bool visible)
    {
        gragh.visible = visible;
    }

    public GObject GetGOwner()
    {
        return wrapper.gOwner;
    }

    public GoWrapper GetWrapper()
    {
        return wrapper;
    }

    public bool Visible
    {
        get { return _visible; }
        set
        {
            _visible = value;
            // The value is kept in _visible even when there is no wrapper GameObject yet, so
            // SetModel can apply it to the next model.
            if (wrapper != null && wrapper.gameObject != null)
            {
                wrapper.visible = value;
            }
        }
    }

    public void ShowModel(Transform model, ILoadCallback callback = null, object value = null)
    {
        // Drops the old model only; the graph and wrapper stay, since the new model goes into them.
        next = null;
        RemoveModel();
        
        callData = value;
        // Resetting loading makes any path load still in flight discard its result when it
        // returns, so this Transform wins.
        loading = false;
        cleard = false;
        SetModel(model);//设置了加载完成或者加载不成功
        
        // If the load has already finished, the callback fires at once; otherwise it is registered
        // for the later completion.
        if (callback != null)
        {
            if (callback.IsLoadCompleted())
                OnLoadComplete();
            else
                callback.SetLoadCompleteCallBack(OnLoadComplete);
        }
        else
        {
            OnLoadComplete();//回调未加载完成，自己触发加载完成
        }
        
    }

    public void ShowModel(string data, object value = null)
    {
        // Asking again for the path already shown, or still loading, drops any path queued after it.
        if (curr == data)
        {
            next = null;
            return;
        }
        // The request is only queued here; LoadNext decides whether it can start now.
        next = data;
        callData = value;
        cleard = false;
        LoadNext();
    }

    private void LoadNext()
    {
        // While a load is in flight, the request waits in next. That load's completion runs
        // OnLoadComplete, which calls LoadNext again.
        if (loading)
        {
            return;
        }
        if (curr == next)
        {
            next = null;
            return;
        }
    
        // RemoveModel clears curr, which is then set to the path being loaded.
        RemoveModel();
        loading = true;
        curr = next;
        next = null;
        GTool.LoadRes(curr, (o) =>
        {
            if (o == null)
            {
                Loger.Error("Fui3DControl加载显示失败:" + curr);
                curr = null;
                loading = false;
                return;
            }
            // The loaded object is destroyed instead of shown if Clear ran, if a Transform
            // ShowModel reset loading meanwhile, or if the parent is gone.
            if (cleard || !loading || parent == null || parent.displayObject.gameObject == null)
            {
                GTool.DestoryObject(o);
                curr = null;
                loading = false;
                return;
            }
            loading = false;
            SetModel(((GameObject)o).transform);
            OnLoadComplete();
         
        });
    }

    private void SetModel(Transform o)
    {
        model = o;
        model.localScale = Vector3.one;
        model.localPosition = Vector3.zero;
        model.localEulerAngles = Vector3.zero;
        if (rotation)
        {
            TouchRotate(parent, model);
        }
        // The model stays inactive when Visible is false or when another path is already queued to
        // replace it.
        model.gameObject.SetActive(_visible && next == null);
    }

    protected void OnLoadComplete()
    {
        // A pending load calls OnLoadComplete itself when it finishes, so nothing is wrapped yet.
        if (loading)
        {
            return;
        }
        // A queued path takes priority; LoadNext's RemoveModel destroys the model that just
        // arrived.
        if (next != null)
        {
            LoadNext();
            return;
        }
        wrapper.SetWrapTarget(model.gameObject, true);
        if (callback != null)
        {
            callback.Invoke(model, callData);
            // The data is cleared after one callback, so it is not passed again with a later
            // model.
            callData = null;
        }
    }

    public void RemoveModel()
    {
        // Clearing curr lets the same path be requested again after removal.
        curr = null;
        if (model != null)
        {
            GTool.DestoryObject(model.gameObject);
            model = null;
        }
    }



    public void Clear()
    {
        next = null;
        callData = null;
        // Marks the control so that a load finishing after this point destroys its object.
        cleard = true;
        RemoveModel();
        if (wrapper != null)
        {
            wrapper.Dispose();
            wrapper = null;
        }

        if (gragh != null)
        {
            gragh.Dispose();
            gragh = null;
        }
    }

    public static void TouchRotate(GComponent touch, Transform tf)
    {
        // Only horizontal-dominant swipes rotate, around Y and opposite to the drag, with the
        // delta rounded. Example: delta.x of 5.4 rotates by -5 degrees, while a move under 2 units
        // is ignored. Vertical-dominant swipes leave v at zero. Once tf compares equal to null, as
        // a destroyed Unity object does, the handler clears itself.
        var gesture = new SwipeGesture(touch);
           gesture.onMove.Add(context =>
           {
               context.StopPropagation();
               var v = Vector3.zero;
               if (Mathf.Abs(gesture.delta.x) > Mathf.Abs(gesture.delta.y))
               {
                   v.y = -Mathf.Round(gesture.delta.x);
                   if (Mathf.Abs(v.y) < 2)
                       return;
               }
               if (tf != null)
                   tf.localEulerAngles += v;
               else
               {
                   gesture.onMove.Clear();
                   gesture = null;
               }
           });
    }
}
