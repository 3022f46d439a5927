/*
 * A postal address kept as separate fields. Description combines them into multi-line text and can
 * also be parsed back into them. Its type is a key into the "AddressTypes" resource dictionary.
 */
using Zalbevia.Rave.Collections;
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class Address : ITyped
    {
        private ResourceKey _type;
        public ResourceKey Type
        {
            get { return ResourceKey.Factory(ref _type, "AddressTypes"); }
        }

        public string Description
        {
            // StringHelper.Join drops empty parts. For example, city "C", state "S", post code "P"
            // and country "K" give the last line "C, S P K"; with no state it is "C P K".
            get
            {
                var cityState = StringHelper.Join(", ", _city, _state);
                var cityStatePostCodeCountry = StringHelper.Join(" ", cityState, _postCode, _country);
                return StringHelper.Join(Environment.NewLine, _address1, _address2, _address3, cityStatePostCodeCountry);
            }
            set
            {
                // At most four non-empty lines are kept; anything past the fourth stays inside the
                // fourth element. The last line is always read as the city line.
                var lines = value.Split(new[] { Environment.NewLine }, 4, StringSplitOptions.RemoveEmptyEntries);
                // The cases fall through. Four lines fill Address3, Address2 and Address1 from the
                // first three, three fill Address2 and Address1, and two fill Address1; every
                // count then parses its last line. With no lines, all fields stay as they were.
                switch (lines.Length)
                {
                    case 4:
                        _address3 = lines[2];
                        goto case 3;
                    case 3:
                        _address2 = lines[1];
                        goto case 2;
                    case 2:
                        _address1 = lines[0];
                        goto case 1;
                    case 1:
                        var cityStateCode = lines[lines.Length - 1].Split(',');
                        // A city line with more than one comma matches no case and sets nothing;
                        // fields not reached keep their previous values.
                        switch (cityStateCode.Length)
                        {
                            case 2:
                                // The text after the comma splits into at most three words: state,
                                // post code, then country taking the rest. For example, " S P K"
                                // sets all three and " S" sets only the state.
                                var stateCode = cityStateCode[1].Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                                switch (stateCode.Length)
                                {
                                    case 3:
                                        _country = stateCode[2];
                                        goto case 2;
                                    case 2:
                                        _postCode = stateCode[1];
                                        goto case 1;
                                    case 1:
                                        _state = stateCode[0];
                                        break;
                                }
                                goto case 1;
                            case 1:
                                _city = cityStateCode[0].Trim();
                                break;
                        }
                        break;
                }
            }
        }

        private string _address1;
        public string Address1
        {
            get { return _address1; }
            set { _address1 = value; }
        }

        private string _address2;
        public string Address2
        {
            get { return _address2; }
            set { _address2 = value; }
        }

        private string _address3;
        public string Address3
        {
            get { return _address3; }
            set { _address3 = value; }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        private string _state;
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        private string _postCode;
        public string PostCode
        {
            get { return _postCode; }
            set { _postCode = value; }
        }

        private string _country;
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
    }
}
