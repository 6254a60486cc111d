/*
 * Defines a two-way contract for per-user profiles and card designs. It lists the profiles for a
 * user, loads or updates profile state, and loads or saves card designs, each through its own
 * request and response types.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
  [ServiceContract]
  public interface IProfileStateService
  {
    [OperationContract]
    GetProfilesForUserResponse GetProfilesForUser(GetProfilesForUserRequest request);

    [OperationContract]
    LoadProfileStateResponse LoadProfileState(LoadProfileStateRequest request);

    [OperationContract]
    UpdateProfileStateResponse UpdateProfileState(UpdateProfileStateRequest request);

    [OperationContract]
    LoadCardDesignsResponse LoadCardDesigns(LoadCardDesignsRequest request);

    [OperationContract]
    SaveCardDesignsResponse SaveCardDesigns(SaveCardDesignsRequest request);
  }
}
