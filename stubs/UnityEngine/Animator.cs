// Stand-in for the Unity engine, not Unity's code: the animator's state machine. The host gives it named
// states, each with its StateMachineBehaviours, and transitions that fire when a bool parameter is true.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        class State
        {
            public string name;
            public StateMachineBehaviour[] behaviours;
            public List<(string when, string to)> transitions = new List<(string, string)>();
        }

        List<State> states = new List<State>();
        State current;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public bool keepAnimatorControllerStateOnDisable;

        // The state now played, null before the first frame.
        public string stateName => current?.name;

        public void AddState(string name, params StateMachineBehaviour[] behaviours) => states.Add(new State { name = name, behaviours = behaviours });
        public void AddTransition(string from, string to, string whenBool) => states.First(s => s.name == from).transitions.Add((whenBool, to));

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;

        internal void Tick()
        {
            if (states.Count == 0) return;
            if (current == null) Enter(states[0]);
            foreach (var b in current.behaviours) Engine.Run(() => b.OnStateUpdate(this, default, 0));
            var next = current.transitions.FirstOrDefault(t => GetBool(t.when));
            if (next.to != null) Enter(states.First(s => s.name == next.to));
        }

        void Enter(State state)
        {
            current = state;
            foreach (var b in state.behaviours) Engine.Run(() => b.OnStateEnter(this, default, 0));
        }

        // Its object went inactive: it starts again from its first state, unless told to keep its state.
        internal void Disabled()
        {
            if (keepAnimatorControllerStateOnDisable) return;
            current = null;
            bools.Clear();
            floats.Clear();
        }

        // Each copy has its own behaviours and parameters.
        internal override void Cloned()
        {
            states = states.Select(s => new State { name = s.name, transitions = s.transitions,
                behaviours = s.behaviours.Select(b => (StateMachineBehaviour)b.Copy()).ToArray() }).ToList();
            bools = new Dictionary<string, bool>(bools);
            floats = new Dictionary<string, float>(floats);
            current = null;
        }
    }
}
