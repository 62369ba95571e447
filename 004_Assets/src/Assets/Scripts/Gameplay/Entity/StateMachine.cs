/*
 * Holds the current and previous SubState of an AnimatedObject and ticks the current one on each
 * Execute. ChangeState exits the old state, records it as previous and enters the new one. It does
 * nothing until SetCurrentState has supplied a first state, because a null current state makes it
 * return early. Asking for the state that is already current only copies it into previous, without
 * Exit or Enter.
 */
using UnityEngine;

public class StateMachine : SuperComponent<AnimatedObject>
{
    private SubState _currentState;
    private SubState _previousState;

    public StateMachine(AnimatedObject owner) : base(owner)
    {
    }

    public override void Recovery()
    {

    }

    public SubState CurrentState
    {
        get { return _currentState; }
    }

    public SubState PreviousState
    {
        get { return _previousState; }
    }
    public void SetCurrentState(SubState cur)
    {
        _currentState = cur;
    }
    public override void Execute()
    {
        base.Execute();
        if (_currentState != null)
        {
            _currentState.Execute();
        }
    }

    public void ReEnter()
    {
        ChangeState(_currentState);
    }

    public void ChangeBodyReEnter()
    {
    }

    public void ChangeState(SubState newState)
    {
        if (newState == null || _currentState==null)
        {
            return;
        }
        if (newState == _currentState)
        {
            Debug.Log(_currentState.AnimtionName);
            _previousState = _currentState;
            return;
        }
        if (_currentState != null)
        {
            _previousState = _currentState;
            _currentState.Exit();
        }
        _currentState = newState;
        _currentState.Enter();
    }
}
