/*
 * Password policy limits on length and character counts; every limit is nullable, so any of them
 * can be left unset.
 */
namespace Dordenor.Video.Contracts
{
    public class PasswordPolicyConfig
    {
        public int? MinLength { get; set; }

        public int? MinDigitsRequired { get; set; }

        public int? MinLettersRequired { get; set; }

        public int? MinSpecialCharacters { get; set; }

        public int? MaxLength { get; set; }

        public int? MinLowerLetters { get; set; }

        public int? MinUpperLetters { get; set; }
    }
}
