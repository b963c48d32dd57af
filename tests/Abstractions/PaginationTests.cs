/*
 * Walks a PaginationModel with a page size of 20 through three server answers: NextPage runs 1, 2,
 * 3 and CurrentPage reaches TotalPages. It then checks that the copy constructor keeps the limit
 * and page state, and that an answer of zero pages leaves the model counted as loaded.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using Xunit;

namespace Tests.Abstractions
{
    public class PaginationTests
    {
        [Fact]
        public void PagesAreRequestedOneAfterAnotherUntilTheLastOne()
        {
            var model = new PaginationModel(20);
            Assert.Equal(1, model.NextPage);
            // Before any answer the model must not look finished, so that a first load is still
            // requested.
            Assert.NotEqual(model.TotalPages, model.CurrentPage);

            for (var page = 1; page <= 3; page++)
            {
                Assert.Equal(page, model.NextPage);
                // 45 items at 20 per page make 3 pages, and each Update moves to the next page, so
                // NextPage is asserted before the Update.
                model.Update(new PaginationResult { TotalItems = 45, TotalPages = 3 });
            }
            Assert.Equal(3, model.CurrentPage);
            Assert.Equal(model.TotalPages, model.CurrentPage);

            // A copy carries the paging state on; an empty list counts as fully loaded.
            var copy = new PaginationModel(model);
            Assert.Equal((20, 3, 3), (copy.Limit, copy.CurrentPage, copy.TotalPages));
            var empty = new PaginationModel(20);
            empty.Update(new PaginationResult { TotalItems = 0, TotalPages = 0 });
            Assert.Equal(empty.TotalPages, empty.CurrentPage);
        }
    }
}
