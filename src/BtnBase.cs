/*
 * Base button that, once initBtn has stored a receiver object, a method name and a message,
 * forwards each click to that receiver through SendMessage.
 */
using UnityEngine;

public class BtnBase : MonoBehaviour
{
    public TextureEnum.IMGLink ty;
    protected GameObject obj;
    protected string info;
    protected string funcName;
    public BtnBase() : base()
    {
    }

    public virtual void Start()
    {
    }

    protected virtual void resetBackSize(Vector3 ps)
    {
        GameObject target = this.transform.GetChild(0).FindChild("Texture").gameObject;
        target.transform.localScale = ps;
    }

    public virtual void initBtn(GameObject gm, string fn, string msg)
    {
        this.obj = gm;
        this.funcName = fn;
        this.info = msg;
    }

    public virtual void onClick()
    {
        // initBtn has to run first; until then obj is null and there is no method name to call.
        this.obj.SendMessage(this.funcName, this.info);
    }
}
