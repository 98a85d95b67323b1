using System;
using BravoNor.Engine.Dtos;

namespace BravoNor.Engine {
    /// <summary>
    /// A game action that reports its outcome once through OnSuccess or OnFailure. The handlers
    /// are plain delegates, so callers add and remove them with += and -=.
    /// </summary>
    public interface Service {
        Action OnSuccess { get; set; }
        Action<ServiceFailure> OnFailure { get; set; }
        void Process(Play play);
    }
}
