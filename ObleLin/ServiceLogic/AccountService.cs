/*
 * Each construction runs Bootstrap.Initialize. ModifyConfRoom copies only the meeting number, the
 * three options and the host key into a new request built from App.UserName and App.Password,
 * posts it to ZSConfModify and returns HandleResult's verdict. The service object is disposed
 * after that one call.
 */
using ObleLin.Models;
using ObleLin.Models.Request;
using ObleLin.Models.Response;
using ObleLin.Service;

namespace ObleLin.ServiceLogic
{
    public class AccountService : BaseService
    {
        public AccountService()
        {
            Bootstrap.Initialize();
        }

        /// <summary>
        /// 修改专属会议室的日常会议设置（入会权限、视频、会议密码）
        /// </summary>
        public bool ModifyConfRoom(ZSConfModel confModel)
        {
            using (var service = new BaseService<ResultWithData<DataModel>>(APIList.ZSConfModify))
            {
                var theQueryRequestData = new ZSConfModel(App.UserName, App.Password)
                {
                    MeetingNumber = confModel.MeetingNumber,
                    OptionJbh = confModel.OptionJbh,
                    OptionVideoHost = confModel.OptionVideoHost,
                    OptionVideoParticipants = confModel.OptionVideoParticipants,
                    HostKey = confModel.HostKey
                };
                var responseData = service.NewPostData(theQueryRequestData);
                return responseData.HandleResult();
            }
        }
    }
}
