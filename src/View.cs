/*
 * Base view whose virtual OnMessage handler does nothing until overridden.
 */
using UnityEngine;

public class View : Base, IView {

	public View() {
    }  

    virtual public void OnMessage(IMessage message) {
    }
}
