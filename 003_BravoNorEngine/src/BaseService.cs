using System;
using BravoNor.Engine.Dtos;

namespace BravoNor.Engine {
    /// <summary>
    /// Holds a service's outcome handlers; they start as no-ops, so dispatching with nobody
    /// listening does nothing.
    /// </summary>
    public abstract class BaseService : Service {
        public Action OnSuccess { get; set; } = () => { };
        public Action<ServiceFailure> OnFailure { get; set; } = failure => { };

        /// <summary>
        /// A service whose inputs a Play does not carry cannot run from one.
        /// </summary>
        public virtual void Process(Play play) {
            DispatchFailureDelegate(ServiceFailure.MISSING_REQUIRED_INPUTS);
        }

        protected void DispatchSuccessDelegate() {
            OnSuccess();
        }

        protected void DispatchFailureDelegate(ServiceFailure failure) {
            OnFailure(failure);
        }

        /// <summary>
        /// Success when there is no failure, else the failure.
        /// </summary>
        protected void DispatchResult(ServiceFailure? failure) {
            if (failure.HasValue) {
                DispatchFailureDelegate(failure.Value);
            } else {
                DispatchSuccessDelegate();
            }
        }
    }
}
