using System.Linq;
using SelnoRa.Model;
using static SelnoRa.Model.WebDeviceService;

namespace SelnoRa.View
    {
      // We need a couple of values in the View layer that describe the situation of
      // the race, holding this info in the Model __seems a wee bit intrusive__. Therefore
      // Views and ViewLogic will be constructed with a few shared objects that serve
      // together to describe the situation at hand

    public class NewRaceInfo
      {
      /// <summary>
      /// Shared view-side state for one race; the only field set at construction is the event data,
      /// and every property reads it live, so changes to its upload parameters show at once.
      /// </summary>
      EventData mEventData;
      RaceSchedule[] mSchedule;

      public NewRaceInfo(EventData aEd)
        {
        mEventData = aEd;
        }

      public string RaceName { get { return mEventData.NameContext; } }

      public string PublishState
        {
        get
          {
          string zState = "no";

          if (Published)
            {
            // A non-zero Rgid means the race went to a regatta, otherwise to the home page.
            zState = mEventData.UploadParms.Rgid != 0 ? "regatta" : "home page";
            }
          return zState;

          }
        }

      public string PublishInfo
        {
        get
          {
          string mInfo = "Race " + RaceName + " is not yet published";

          if (Published)
            {
            mInfo = string.Format("Published with id={0} to {1}.", mEventData.UploadParms.RaceId, PublishState);
            }
          return mInfo;

          }
        }

      public int Scheduled
        {
        get
          {
          // With no schedule assigned the total is 0; otherwise the scheduled counts are summed,
          // so entries of 3 and 5 give 8.
          return mSchedule == null ? 0 : mSchedule.Sum(S => S.scheduled);
          }
        }

      public int RaceId
        {
        get
          {
          return (Published) ? mEventData.UploadParms.RaceId : 0;                        
          }
        }

      public bool Published
        {
        get
          {
          UploadRaceParms zParms = mEventData.UploadParms;
          // A race counts as published only when upload parameters exist and carry a non-zero race
          // id; RaceId, PublishState and PublishInfo all hang on this test.
          bool zPublished = (zParms != null && zParms.RaceId != 0);

          return zPublished ;
          }
        }

      public RaceSchedule[] Schedule
        {
        get
          {
          return mSchedule;
          }
        set
          {
          mSchedule = value ;
          }
        }

      public EventData EventData { get { return mEventData; } }


      }


    }
