// Stand-in for PlayMaker (HutongGames.PlayMaker and PlayMakerFSM), which does not run here: only the
// members that the game's actions, the example and the tests call. The host runs an action as an
// FSM state would: it gives it the Fsm, calls OnEnter, then OnUpdate each frame until it finishes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker {
    public class FsmStateAction {
        public Fsm Fsm;
        public bool Finished;

        public virtual void Reset() {
        }

        public virtual void OnEnter() {
        }

        public virtual void OnUpdate() {
        }

        public void Finish() {
            Finished = true;
        }
    }

    public class Fsm {
        public GameObject GameObject;
        // Every event sent, in order.
        public readonly List<FsmEvent> Events = new List<FsmEvent>();

        public void Event(FsmEvent fsmEvent) {
            Events.Add(fsmEvent);
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault) {
            return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? GameObject : ownerDefault.GameObject.Value;
        }
    }

    public class FsmEvent {
        public readonly string Name;

        public FsmEvent(string name) {
            Name = name;
        }
    }

    /// <summary>
    /// UseVariable: bound to a variable, so an action may write it.
    /// </summary>
    public class FsmVariable<T> {
        public T Value { get; set; }
        public bool UseVariable { get; set; }
    }

    public class FsmInt : FsmVariable<int> { }
    public class FsmFloat : FsmVariable<float> { }
    public class FsmString : FsmVariable<string> { }
    public class FsmObject : FsmVariable<UnityEngine.Object> { }
    public class FsmGameObject : FsmVariable<GameObject> { }
    public class FsmVector2 : FsmVariable<Vector2> { }

    public enum OwnerDefaultOption { UseOwner, SpecifyGameObject }

    public class FsmOwnerDefault {
        public OwnerDefaultOption OwnerOption;
        public FsmGameObject GameObject;
    }

    public enum ActionCategory { Debug, UI }

    public enum UIHint { Variable }

    public class ActionCategoryAttribute : Attribute {
        public ActionCategoryAttribute(string category) { }
        public ActionCategoryAttribute(ActionCategory category) { }
    }

    public class UIHintAttribute : Attribute {
        public UIHintAttribute(UIHint hint) { }
    }

    public class TooltipAttribute : Attribute {
        public TooltipAttribute(string text) { }
    }

    public class ActionSectionAttribute : Attribute {
        public ActionSectionAttribute(string section) { }
    }

    public class HelpUrlAttribute : Attribute {
        public HelpUrlAttribute(string url) { }
    }

    public class CheckForComponentAttribute : Attribute {
        public CheckForComponentAttribute(Type type) { }
    }

    public class RequiredFieldAttribute : Attribute { }
}

public class PlayMakerFSM : MonoBehaviour {
    public HutongGames.PlayMaker.Fsm Fsm { get; private set; }

    void Awake() {
        Fsm = new HutongGames.PlayMaker.Fsm { GameObject = gameObject };
    }

    public void SendEvent(string eventName) {
        Fsm.Event(new HutongGames.PlayMaker.FsmEvent(eventName));
    }
}
