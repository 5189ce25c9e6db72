/*
 * One link of a chain of steps that unlock and complete in turn; an asset edited in the editor.
 */
using UnityEngine;

namespace Chaining
{
    public abstract class ChainEntity : ScriptableObject
    {
        public abstract bool AllRequirementsMet();

        public abstract bool CompleteRequirementsMet();

        public abstract bool IncompleteRequirementsMet();

        public abstract bool IsCompleted();

        public abstract void Complete();

        public abstract void Unlock();

        public abstract bool IsUnlocked();
    }
}
