/*
 * Shows one mail's title, sender and body, switching between layouts with and without attachments.
 * Confirm and close both call MailManager.RequestAttach. If it reports that no request was made,
 * the modal hides at once; otherwise it stays open until the MailAttached event hides it. Detail
 * and attach handlers are subscribed on enable and removed on disable, where the stored detail is
 * also cleared.
 */
using UnityEngine;
using System.Text;

public class MailDetailModal : BaseModal
{
	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(this.close).onClick += this.OnConfirm;
		UIEventListener.Get(this.confirm).onClick += this.OnConfirm;
	}

	private void OnConfirm(GameObject go)
	{
		bool requested = MailManager.RequestAttach();
		if (requested == false)
		{
			ModalMgr.Hide(this);
		}
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		title.text = MailManager.MailSummury.title;
		from.text = TextPool.Get(730, MailManager.MailSummury.sender);
		// When MailDetail is null, Render hides both layouts, and a later MailDetailGain event
		// fills them.
		Render(MailManager.MailDetail);
		MailManager.MailDetailGain += OnMailDetailGain;
		MailManager.MailAttached += OnMailAttached;
		ModalDimmer.instance.BackgroundClicked = onClose;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		carouselRendered = false;
		MailManager.MailDetail = null;
		MailManager.MailDetailGain -= OnMailDetailGain;
		MailManager.MailAttached -= OnMailAttached;
		ModalDimmer.instance.BackgroundClicked = null;
	}

	private void OnMailDetailGain(com.syvanex.mail.ScGetMailDetail detail)
	{
		Render(detail);
	}

	private void OnMailAttached(int mailid)
	{
		ModalMgr.Hide(this);
	}

	private void Render(com.syvanex.mail.ScGetMailDetail detail)
	{
		if (detail != null)
		{
			// Literal backslash-n sequences in the content are replaced with real line breaks
			// below.
			StringBuilder sb = new StringBuilder(detail.content);
			if (detail.attachlist.Count > 0)
			{
				withAttachment.SetActive(true);
				withoutAttachment.SetActive(false);
				content_with.SetContent(sb.Replace("\\n", "\n").ToString());
				content_without.SetContent(string.Empty);
				// The carousel renders once per showing even if detail events repeat; OnDisable
				// resets carouselRendered.
				if (carouselRendered == false)
				{
					carouselRendered = true;
					StartCoroutine(carousel.Render());
				}
			}
			else
			{
				withoutAttachment.SetActive(true);
				withAttachment.SetActive(false);
				content_without.SetContent(sb.Replace("\\n", "\n").ToString());
				content_with.SetContent(string.Empty);
			}
		}
		else
		{
			withAttachment.SetActive(false);
			withoutAttachment.SetActive(false);
		}
	}

	public UILabel		title;
	public UILabel		from;
	public GameObject	close;
	public GameObject	confirm;
	public GameObject withAttachment;

	public DraggableLabel content_with;
	public MailAttachmentCarousel carousel;

	public GameObject withoutAttachment;

	public DraggableLabel content_without;

	bool carouselRendered;
}
