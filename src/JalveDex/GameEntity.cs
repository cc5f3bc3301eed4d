using UnityEngine;

/// <summary>
/// An entity shown by the entity loader (ResEntityLoader): OnShow with its data, OnHide, and
/// attaching to another entity.
/// </summary>
public class BasicEntityLogic : MonoBehaviour
{
    public int Id { get; private set; }
    public string Name { get => gameObject.name; set => gameObject.name = value; }
    public bool Visible { get; private set; }

    public void Show(int id, object userData)
    {
        Id = id;
        Visible = true;
        gameObject.SetActive(true);
        OnShow(userData);
    }

    public void Hide(bool isShutdown, object userData)
    {
        Visible = false;
        OnHide(isShutdown, userData);
        gameObject.SetActive(false);
    }

    protected virtual void OnShow(object userData)
    {
    }

    protected virtual void OnHide(bool isShutdown, object userData)
    {
    }

    protected virtual void OnAttachTo(BasicEntityLogic parentEntity, Transform parentTransform, object userData)
    {
        transform.SetParent(parentTransform, false);
    }

    public void AttachTo(BasicEntityLogic parentEntity, Transform parentTransform, object userData)
    {
        OnAttachTo(parentEntity, parentTransform, userData);
    }
}

/// <summary>A game entity (chains, views, shown weapons).</summary>
public class GameEntity : BasicEntityLogic
{
}
